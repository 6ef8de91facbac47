// Stand-in for the Tapdaq ad plug-in's manager. No ad network can be reached from here: initialising
// succeeds, but no ad ever loads; each request and show is printed. Only a test's own call to
// FillAd makes an ad of a type available.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum AdTypes { CPOverAll, CPCategory, Interstitial, Video, Rewarded }

public enum AdSizes { Small, Large }

namespace Tapdaq
{
    public class TDVideoReward
    {
        public int RewardAmount;
    }
}

public class TapdaqManager : SingeltonBase<TapdaqManager>
{
    private HashSet<AdTypes> loaded = new HashSet<AdTypes>();
    private Action<AdTypes, AdSizes> onAdAvailable;

    public static bool IsVideoAdLoaded { get { return Instance.loaded.Contains(AdTypes.Video); } }
    public static bool IsInterstitialAdLoaded { get { return Instance.loaded.Contains(AdTypes.Interstitial); } }
    public static bool IsRewardedAdLoaded { get { return Instance.loaded.Contains(AdTypes.Rewarded); } }

    public void InitTapdaq(Action<AdTypes, AdSizes> onAdAvailable, Action onInitialized)
    {
        Debug.Log("Tapdaq: initialised");
        this.onAdAvailable = onAdAvailable;
        // The callback runs at once, inside this call; the Tapdaq SDK reports initialisation
        // later, once its own setup has finished.
        onInitialized();
    }

    /// <summary>Tests only: an ad of this type arrives from the network.</summary>
    public void FillAd(AdTypes type)
    {
        loaded.Add(type);
        if (onAdAvailable != null) onAdAvailable(type, AdSizes.Small);
    }

    public void LoadCrossPromotion(AdTypes type, AdSizes size)
    {
        Debug.Log("Tapdaq: load cross promotion " + type + " " + size + ": no ad available");
    }

    public void ShowCrosspromotionAd(Image image, AdTypes type, AdSizes size)
    {
        Debug.Log("Tapdaq: show cross promotion " + type + " " + size + Availability(type));
        loaded.Remove(type);
    }

    public void CrosspromotionAction(string action, AdTypes type)
    {
        Debug.Log("Tapdaq: cross promotion action " + action + " " + type + Availability(type));
    }

    public void LoadAd(AdTypes type)
    {
        Debug.Log("Tapdaq: load " + type + Availability(type));
    }

    public void ShowInterstitial()
    {
        Debug.Log("Tapdaq: show interstitial" + Availability(AdTypes.Interstitial));
        loaded.Remove(AdTypes.Interstitial);
    }

    public void ShowVideo()
    {
        Debug.Log("Tapdaq: show video" + Availability(AdTypes.Video));
        loaded.Remove(AdTypes.Video);
    }

    public void ShowRewardedVideo(Action<Tapdaq.TDVideoReward> onReward)
    {
        Debug.Log("Tapdaq: show rewarded video" + Availability(AdTypes.Rewarded));
        if (loaded.Remove(AdTypes.Rewarded)) onReward(new Tapdaq.TDVideoReward { RewardAmount = 1 });
    }

    public bool IsRewardedAdReady()
    {
        return IsRewardedAdLoaded;
    }

    private string Availability(AdTypes type)
    {
        return loaded.Contains(type) ? ": ad available" : ": no ad available";
    }
}
