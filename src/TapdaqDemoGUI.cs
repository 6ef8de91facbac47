/*
 * A demo screen whose public methods are meant as button handlers and forward to the singleton ad
 * manager captured in Start. Init registers two callbacks. The Request and Show pairs load and
 * display cross-promotion ads by type and size into four Image slots, and other pairs load and
 * show interstitial, video and rewarded video ads. A rewarded video reports its amount through
 * RewardUser. The last two methods go to a separate handler instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sample Scene showing how to integrate the Tapdaq plugin. 
/// </summary>

public class TapdaqDemoGUI : MonoBehaviour
{
	public Image overallImg;
	public Image categoryImg;
	public Image overallImgLarge;
	public Image categoryImgLarge;
	public Text rewardtxt;
	/// <summary>
	/// Null until Start runs, and every handler dereferences it, so no button may fire before
	/// Start.
	/// </summary>
	private TapdaqManager mgr;
	/// <summary>
	/// Passed to the other handler's LoadAd and then incremented, so the first call sends 1 and the
	/// second sends 2.
	/// </summary>
	private int levelNo=1;
	void Start()
	{
		mgr = TapdaqManager.Instance;
	}
	
	/// <summary>
	/// Called back from the manager after Init; both type branches are empty, so every type only
	/// logs.
	/// </summary>
	public void OnAdAvailable(AdTypes type,AdSizes AdSize)
	{
		Debug.Log("Demo: Ad Is Available. [Type: "+type+", Size: "+AdSize);
		if (type==AdTypes.CPOverAll) {
					
				} else if (type == AdTypes.CPCategory) {
					
				}

	}
	
	public void onTapdaqInitialized ()
	{
	}

	public void Init()
	{
		Debug.Log("Demo: Init");
		mgr.InitTapdaq(OnAdAvailable,onTapdaqInitialized);
	}
	
	public void RequestoverAll()
	{
		mgr.LoadCrossPromotion(AdTypes.CPOverAll,AdSizes.Small);
	}
	public void RequestoverAllLarge()
	{
		mgr.LoadCrossPromotion(AdTypes.CPOverAll,AdSizes.Large);
	}
	public void RequestCategory()
	{
		mgr.LoadCrossPromotion(AdTypes.CPCategory,AdSizes.Small);
	}
	public void RequestCategoryLarge()
	{
		mgr.LoadCrossPromotion (AdTypes.CPCategory,AdSizes.Large);
	}
	
	public void ShowOverAll()
	{
		// Each Show method pairs one Image with a type and size, for example small overall into
		// overallImg and large overall into overallImgLarge.
		mgr.ShowCrosspromotionAd (overallImg,AdTypes.CPOverAll,AdSizes.Small);
	}
	public void ShowOverAllLarge()
	{
		mgr.ShowCrosspromotionAd (overallImgLarge,AdTypes.CPOverAll,AdSizes.Large);
	}
	public void ShowCategory()
	{
		mgr.ShowCrosspromotionAd (categoryImg,AdTypes.CPCategory,AdSizes.Small);
	}
	public void ShowCategoryLarge()
	{
		mgr.ShowCrosspromotionAd (categoryImgLarge,AdTypes.CPCategory,AdSizes.Large);
	}
	
	public void ClickOverAll()
	{
		// Both click handlers send the same action string and differ only in ad type.
		mgr.CrosspromotionAction ("GetItNow",AdTypes.CPOverAll);		
	}
	public void ClickCategory()
	{
		mgr.CrosspromotionAction ("GetItNow",AdTypes.CPCategory);
	}
	
	
	public void LoadInterstitial()
	{
		mgr.LoadAd (AdTypes.Interstitial);
	}
	
	public void ShowInterstitial()
	{
		mgr.ShowInterstitial ();
	}
	
	public void LoadVideo()
	{
		mgr.LoadAd (AdTypes.Video);
	}
	
	public void ShowVideo()
	{
		mgr.ShowVideo ();
	}
	
	public void LoadRewardedVideo()
	{
		mgr.LoadAd (AdTypes.Rewarded);
	}
	
	public void ShowRewardedVideo()
	{
		// RewardUser is handed over as the completion callback.
		mgr.ShowRewardedVideo (RewardUser);
	}


	public void RewardUser (Tapdaq.TDVideoReward videoReward)
	{
		// With an amount of 5 this shows "Reward:==5".
		rewardtxt.text="Reward:=="+videoReward.RewardAmount;
		//Give User the reward here
	}

	public void isRewardedAdready ()
	{
		Debug.Log ("Demo: isRewardedAdReady"+mgr.IsRewardedAdReady());
	}

	void OnGUI()
	{
	}

	public void LoadAd ()
	{
		NORRELIATapdaqHandler.Instance.LoadAd (levelNo);
		levelNo++;
	}

	public void ShowAd ()
	{
		NORRELIATapdaqHandler.Instance.ShowAd ();
	}
}
