/*
 * Forwards the game's analytics events to the GameAnalytics SDK through one shared instance that
 * callers reach as GAManager.Instance. Start keeps the object across scene loads and logs the
 * first design event. The string constants are id fragments that callers join with ":" into
 * hierarchical design event ids, for example "SplashStart:MainMenuScreen". Business events are
 * sent with a fixed currency and cart type, and error events pick their severity from the message
 * text itself.
 */
using System;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Events;
using GameAnalyticsSDK.State;
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
    void Start() {
        // Passing the component keeps its whole GameObject alive across scene loads, so later
        // scenes log through the same object; SplashStart is logged once, when this object first
        // starts.
        DontDestroyOnLoad (this);
		LogDesignEvent (SplashStart);
    }

    // Update is called once per frame
    void Update()
    {

    }
	public const String SplashStart="SplashStart";
	public const String CineMatics="CineMatics";	
	public const String LoadingStart="";
	public const String LoadingEnd="";
	public const String MainMenuScreen="MainMenuScreen";
	public const String PlayButtonMainMenu="PlayButtonMainMenu";
	public const String Store="Store";	
	public const String LevelScreen="LevelScreen";
	public const String MissionScreen="MissionScreen";
	public const String ChangeTank="ChangeTank";
	/// <summary>
	/// The constant is named Ship, but the id it adds to events is "Weapon".
	/// </summary>
	public const String Ship="Weapon";
	public const String Buy="Buy";
	public const String Success="Success";
	public const String Fail="Fail";
	public const String Equip="Equip";
    public const String Upgrades = "Upgrades";
	public const String DamageUpgrade="DamageUpgrade";
	public const String ReloadUpgrade="ReloadUpgrade";
	public const String ArmorUpgrade="ArmorUpgrade";
	public const String SpeedUpgrade="SpeedUpgrade";
	public const String CashUpgrade="CashUpgrade";
	public const String GoldUpgrade="GoldUpgrade";
	public const String UpgradeSuccess="UpgradeSuccess";
	public const String UpgradeFail="UpgradeFail";

	public const String IAPScreen="IAPScreen";
	public const String BuyGold="BuyGold";
	public const String BuyCash="BuyCash";
	public const String BuyDialogue="BuyDialogue";
	public const String Mission="Mission";
	public const String Promo="Promo";
	public const String TryNow="TryNow";
	public const String Result="Result";
	public const String Close="Close";

	public const String CloseConfirmDialogue="CloseConfirmDialogue";
	public const String CloseCancel="CloseCancel";
	public const String CloseConfirm="CloseConfirm";
	public const String Welcome="Welcome";
	public const String Play="Play";
	public const String PlayArrow="PlayArrow";
	public const String Joystick="Joystick";
	public const String Enemy="Enemy";
	public const String Zoom="ZoomTarget";
	public const String StartGA="Start";
    /// <summary>
    /// These three already contain the separator, so they are complete two-level ids rather than
    /// single fragments.
    /// </summary>
    public const String ContinueOnMissionComplete = "MissionComplete:Continue";
    public const String RetryOnMissionComplete = "MissionComplete:Retry";
    public const String MenuOnMissionComplete = "MissionComplete:MainMenu";

	/// <summary>
	/// Every business event is tagged with this same cart type.
	/// </summary>
	private const String cartType="Shop";
	/// <summary>
	/// The amount is passed through unchanged, with the currency taken from
	/// Constants.INAPP_CURRENCY; the receipt and signature are forwarded as given.
	/// </summary>
	public void LogBusinessEvent(int amount, string itemType, string itemId, string receipt, string signature) {
		GameAnalytics.NewBusinessEventGooglePlay (Constants.INAPP_CURRENCY, amount,itemType, itemId, cartType,receipt, signature);
	}
	public void LogDesignEvent(String eventName) {
		GameAnalytics.NewDesignEvent (eventName);
	}
	public void LogErrorEvent(String error) {
		// The message must exactly match one of five severity words, and that same word is sent as
		// the message text. Case matters, so "Critical" or any other text such as "timeout" logs
		// nothing. A null argument throws NullReferenceException on Equals.
		if (error.Equals ("critical")) {
			GameAnalytics.NewErrorEvent (GAErrorSeverity.Critical, error);
		} else if (error.Equals ("debug")) {
			GameAnalytics.NewErrorEvent (GAErrorSeverity.Debug, error); 
        }else if (error.Equals ("error")) {
			GameAnalytics.NewErrorEvent (GAErrorSeverity.Error, error);
		}else if (error.Equals ("info")) {
			GameAnalytics.NewErrorEvent (GAErrorSeverity.Info, error);
		}else if (error.Equals ("warning")) {
			GameAnalytics.NewErrorEvent (GAErrorSeverity.Warning, error);
		}
	}

}
