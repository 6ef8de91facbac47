// The Tapdaq demo scene: the demo GUI with its four ad images and its reward text, and the
// rewarded-video controller.
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes
{
    public static void Ads()
    {
        TapdaqDemoGUI demo = Make("TapdaqDemo").AddComponent<TapdaqDemoGUI>();
        demo.overallImg = Make("OverallImg", demo.transform).AddComponent<Image>();
        demo.categoryImg = Make("CategoryImg", demo.transform).AddComponent<Image>();
        demo.overallImgLarge = Make("OverallImgLarge", demo.transform).AddComponent<Image>();
        demo.categoryImgLarge = Make("CategoryImgLarge", demo.transform).AddComponent<Image>();
        demo.rewardtxt = Make("RewardText", demo.transform).AddComponent<Text>();
        Make("RewardedVideoController").AddComponent<RewardedVideoController>();
    }
}
