/*
 * Tests the rewarded-ad path of the Tapdaq demo: a rewarded ad filled beforehand is shown through
 * the demo, writes the reward text and leaves no ad loaded; a show with nothing filled writes
 * nothing; and the rewarded-video controller must outlive a Host.Reset(true).
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : SceneTest
{
    TapdaqDemoGUI Demo()
    {
        var demo = new GameObject("demo").AddComponent<TapdaqDemoGUI>();
        demo.rewardtxt = new GameObject("reward").AddComponent<Text>();
        // One host step runs before Init, with rewardtxt already assigned.
        Host.Step();
        demo.Init();
        return demo;
    }

    [Fact]
    public void AFilledRewardedAdShownThroughTheDemoRewardsTheUser()
    {
        TapdaqDemoGUI demo = Demo();
        TapdaqManager.Instance.FillAd(AdTypes.Rewarded);
        demo.ShowRewardedVideo();
        Assert.Equal("Reward:==1", demo.rewardtxt.text);
        Assert.False(TapdaqManager.IsRewardedAdLoaded);
    }

    [Fact]
    public void WithNoAdNothingIsRewarded()
    {
        TapdaqDemoGUI demo = Demo();
        demo.LoadRewardedVideo();
        demo.ShowRewardedVideo();
        Assert.Equal("", demo.rewardtxt.text);
    }

    [Fact]
    public void RewardedVideoControllerSurvivesALevelLoad()
    {
        new GameObject("controller").AddComponent<RewardedVideoController>();
        Host.Step();
        Host.Reset(true);
        Assert.NotNull(GameObject.Find("controller"));
    }
}
