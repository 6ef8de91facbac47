// Stand-in for the game's ad handler over the Tapdaq plug-in: it asks the Tapdaq stand-in for a
// level's interstitial and shows it; no ad ever loads here, so each call is printed.
using UnityEngine;

public class NORRELIATapdaqHandler : SingeltonBase<NORRELIATapdaqHandler>
{
    public void CloseMenuAd()
    {
        Debug.Log("Ad handler: close menu ad");
    }

    public void LoadAd(int level)
    {
        Debug.Log("Ad handler: load ad for level " + level);
        TapdaqManager.Instance.LoadAd(AdTypes.Interstitial);
    }

    public void ShowAd()
    {
        Debug.Log("Ad handler: show ad");
        TapdaqManager.Instance.ShowInterstitial();
    }
}
