/*
 * Drives Google Play in-app billing through the Prime31 GoogleIAB plugin and turns each
 * server-verified purchase into game rewards. Start keeps the object across scenes and initializes
 * billing once. OnEnable subscribes to GoogleIABManager events, and OnDisable removes the same
 * handlers. When billing is supported, the inventory is queried for all sixteen product IDs,
 * prices are stored in Constants.InApp_PriceList, and each owned purchase is sent to the server
 * for verification. A new purchase awaiting verification takes the same route, and only a Success
 * code reaches updateDataOnInAppSuccess, which consumes the product, grants coins, cash, a level
 * or players, logs analytics and raises the static events the UI listens to.
 */
using Prime31;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The static Purchase_* methods and static events work without a reference to this component, but
/// the GoogleIABManager handlers only run while an enabled instance exists in a scene, so one
/// instance has to be present before any purchase starts.
/// </summary>
public class InAppHandler : MonoBehaviour
{

    ///Coins
    ///
    public const string InAppID_Coins1 = "smes0001"; //currency
    public const string InAppID_Coins2 = "smes0002";//currency
    public const string InAppID_Coins3 = "smes0003";//currency
    public const string InAppID_Coins4 = "smes0004";//currency
    public const string InAppID_Coins5 = "smes0005";//currency
    public const string InAppID_Coins6 = "smes0006";//currency
    public const string InAppID_Coins7 = "smes0007";//currency
    ////
    public const string InAppID_Cash1 = "smes0008";////cash
    public const string InAppID_Cash2 = "smes0009";////cash
    public const string InAppID_Cash3 = "smes0010";////cash
    public const string InAppID_Cash4 = "smes0011";////cash
    public const string InAppID_Cash5 = "smes0012";////cash
    public const string InAppID_Cash6 = "smes0013";////cash
    public const string InAppID_Cash7 = "smes0014";////cash





    /// <summary>
    /// This product grants no currency; updateDataOnInAppSuccess saves Constants.Selected_Level as
    /// the current level and notifies the active scene's UI.
    /// </summary>
    public const string InAppID_Cash8 = "ses.epi"; //level

    /// <summary>
    /// This product sets the unlock flags for players 2 through 10 and then notifies MainMenu.
    /// </summary>
    public const string InAppID_Cash9 = "ses.allch"; //Player

    ////////////////////PURCHASE COST////////////////////////////////////////

    public const int Coins1 = 15;
    /// <summary>
    /// These amounts are what a purchase adds and also what CashPurchased reports; the first
    /// argument to LogBusinessEvent in each branch is a separate number and is not one of these
    /// amounts.
    /// </summary>
    public const int Coins2 = 30;
    public const int Coins3 = 80;
    public const int Coins4 = 165;
    public const int Coins5 = 250;
    public const int Coins6 = 520;
    public const int Coins7 = 900;

    /// <summary>
    /// Each cash amount is 250 times the coin amount with the same index, e.g. Cash1 3750 = 15 ×
    /// 250 and Cash7 225000 = 900 × 250.
    /// </summary>
    public const int Cash1 = 3750;
    public const int Cash2 = 7500;
    public const int Cash3 = 20000;
    public const int Cash4 = 41250;
    public const int Cash5 = 62500;
    public const int Cash6 = 130000;
    public const int Cash7 = 225000;


    /// <summary>
    /// Set to true when billingSupportedEvent starts the first inventory query.
    /// </summary>
    public static bool ShouldQueryInventory = false;

    bool doneInit = false;
    bool shownOnce = false;

    /// <summary>
    /// While false, both inventory handlers raise AdStatusRecieved(false) after the query finishes,
    /// whether it succeeded or failed.
    /// </summary>
    public static bool areAdsDisabled = false;


    ////////// Ad Related Attirbutes /////////////

    public static event Action<bool> AdStatusRecieved = delegate { };
    /// <summary>
    /// Raised with the coin or cash amount just granted. The empty default delegate lets it be
    /// invoked even when nobody has subscribed.
    /// </summary>
    public static event Action<int> CashPurchased = delegate { };
    /// <summary>
    /// InAppCanceled and InAppCompleted are one-shot callbacks. When either fires, both are reset
    /// to empty delegates, so a caller has to subscribe again before each purchase.
    /// </summary>
    public static event Action InAppCanceled = delegate { };
    public static event Action InAppCompleted = delegate { };
    public static event Action ContinuePurchased;
    public static event Action AirstrikePurchased;
    /// <summary>
    /// Static guard so GoogleIAB.init runs once per process, even if several instances reach Start
    /// or other code calls initialize directly.
    /// </summary>
    private static bool initialized;

    void Start()
    {
        // Keeps the object and its GoogleIABManager subscriptions alive across scene loads, so
        // billing callbacks that arrive during or after a scene change still find a handler.
        DontDestroyOnLoad(this);
        initialize();

    }



    /// <summary>
    /// Public and static, so billing can be initialized before any instance starts. Later calls
    /// only log.
    /// </summary>
    public static void initialize()
    {
        if (!initialized)
        {
            string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
            GoogleIAB.init(base64EncodedPublicKey);
            UnityEngine.Debug.Log("after init");
            initialized = true;
        }
        else
        {
            UnityEngine.Debug.Log("InAppHandler: InApp Already initialized.");
        }
    }

    void OnEnable()
    {
        // Pairing these subscriptions with the matching removals in OnDisable keeps handlers from
        // stacking up, which would otherwise grant rewards twice, when the object is disabled and
        // re-enabled.
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void AdStatus(bool status)
    {

        print("Ad Status = " + status);
    }

    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void OnDestroy()
    {
    }

    void itemDataRequestFailedEvent()
    {
        Debug.Log("InAppHandler: itemDataRequestFailedEvent");
    }

    void purchaseUpdatesRequestFailedEvent()
    {
        Debug.Log("InAppHandler: purchaseUpdatesRequestFailedEvent");
    }

    void onSdkAvailableEvent(bool isTestMode)
    {
        Debug.Log("InAppHandler: onSdkAvailableEvent. isTestMode: " + isTestMode);
    }

    void onGetUserIdResponseEvent(string userId)
    {
        Debug.Log("InAppHandler: onGetUserIdResponseEvent: " + userId);
    }

    void billingSupportedEvent()
    {
        Debug.Log("InAppHandler: billingSupportedEvent");
        // The result of this query arrives in queryInventorySucceededEvent or
        // queryInventoryFailedEvent.
        ShouldQueryInventory = true;
        GoogleIAB.queryInventory(new string[] { InAppID_Coins1, InAppID_Coins2, InAppID_Coins3, InAppID_Coins4, InAppID_Coins5, InAppID_Coins6, InAppID_Coins7, InAppID_Cash1, InAppID_Cash2, InAppID_Cash3, InAppID_Cash4, InAppID_Cash5, InAppID_Cash6, InAppID_Cash7, InAppID_Cash8, InAppID_Cash9 });
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("InAppHandler: billingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// Only logs. Rewards are granted on the verification path, so nothing in this class grants a
    /// purchase from this event alone.
    /// </summary>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("InAppHandler: purchaseSucceededEvent: " + purchase);
    }

    /// <summary>
    /// Handles results from billingSupportedEvent, RestorePurchases and the already-owned branch of
    /// purchaseFailedEvent. It records prices first, then re-verifies every purchase Google still
    /// reports as owned.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("InAppHandler: queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Utils.logObject(purchases);
        Utils.logObject(skus);
        for (int i = 0; i < skus.Count; i++)
        {
            // Keyed by product ID, with the price as the store reports it in the SKU details.
            Constants.InApp_PriceList.Add(skus[i].productId, skus[i].price);
            Debug.LogError("InAppHandler: InAPPGw ..." + skus[i].productId + " _____ " + skus[i].price);
        }

        for (int i = 0; i < purchases.Count; i++)
        {
            GooglePurchase purchase = purchases[i];

            // Any purchase returned here was never consumed. If the server answers Success, it is
            // granted and consumed now, which is how an interrupted purchase is delivered on a
            // later launch or restore.
            verifyReceiptForAndroid(purchase.originalJson, purchase.signature);
        }
        // Raised after the query completes, so listeners get exactly one AdStatusRecieved(false)
        // per query, whichever way it ends.
        if (!areAdsDisabled)
        {
            AdStatusRecieved(false);
        }
    }

    /// <summary>
    /// Consumes Google Play's reserved static test product so it can be bought again while testing.
    /// </summary>
    public static void consumeAndroidTestPurchase()
    {
        GoogleIAB.consumeProduct("android.test.purchased"); ;
        Debug.Log("InAppHandler: consumeAndroidTestPurchase code");
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("InAppHandler: queryInventoryFailedEvent: " + error);
        if (!areAdsDisabled)
        {
            AdStatusRecieved(false);
        }
    }

    /// <summary>
    /// Google has charged the user but nothing is granted yet; the reward waits for the server's
    /// verdict in verifyReceiptForAndroid.
    /// </summary>
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("InAppHandler: purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
        this.verifyReceiptForAndroid(purchaseData, signature);
    }

    /// <summary>
    /// Sends the raw purchase JSON and its signature to the game server through ServerCallHandler.
    /// The callback receives a status code, a message and the product ID the server resolved. Only
    /// Success leads to a grant. Every other code, including NoResponce, is just logged and the
    /// purchase stays unconsumed, so it shows up again in the next inventory query.
    /// </summary>
    public void verifyReceiptForAndroid(string purchaseData, string signature)
    {

        Debug.Log("InAppHandler: verifyReceiptForAndroid. purchaseData: " + purchaseData + ", signature: " + signature);
        ServerCallHandler.VerifyInappPurchase(this, purchaseData, signature, delegate (ServerConstants.ResponceStatusCodes code, string msg, string sku)
        {
            Debug.Log("RA: " + sku);
            switch (code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    ServerCallHandler.PrintMessageInLog("Verification Success: " + msg);
                    Debug.Log("InAppHandler: Purchase successful with Product_id: " + sku);
                    // The sku passed on comes from the server response, not from the local
                    // purchase data, so the grant depends on what the server reports.
                    updateDataOnInAppSuccess(sku, purchaseData, signature);
                    break;

                default:
                    ServerCallHandler.PrintMessageInLog("InAppHandler: Verification Failed: " + msg);
                    Debug.Log("InAppHandler: Verification Failed: " + sku);
                    break;
            }
        });
    }

    /// <summary>
    /// The first parameter is the product ID returned by the server and is compared against each
    /// InAppID constant. An ID that matches none grants nothing, but it still fires and clears the
    /// completion callbacks.
    /// </summary>
    void updateDataOnInAppSuccess(string purchase, string purchaseData, string signature)
    {
        Debug.Log("InAppHandler: purchaseSucceededEvent: " + purchase);
        // Fires before the reward is added and before CashPurchased is raised, so listeners read
        // balances as they were before the grant.
        InAppCompleted();
        // Clearing both callbacks here also happens for purchases re-verified from inventory. In
        // that case the callbacks of whatever purchase is currently pending can be consumed by an
        // older one.
        InAppCompleted = delegate { };
        InAppCanceled = delegate { };
        if (purchase.Equals(InAppID_Coins1))
        {
            Debug.Log("InAppHandler: purchase : smes0001");
            // Every coin and cash branch follows the same order. It consumes the product on Google
            // Play so it can be bought again, adds the amount through PreferenceManager, logs a
            // business event and raises CashPurchased with the same amount. For example, smes0002
            // adds 30 coins and raises CashPurchased(30).
            GoogleIAB.consumeProduct(InAppID_Coins1);
            PreferenceManager.incrementPlayerCoins(Coins1);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(99, "coins,", purchase, purchaseData, signature);
            CashPurchased(Coins1);
        }
        else if (purchase.Equals(InAppID_Coins2))
        {
            GoogleIAB.consumeProduct(InAppID_Coins2);
            PreferenceManager.incrementPlayerCoins(Coins2);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(199, "coins,", purchase, purchaseData, signature);
            CashPurchased(Coins2);
        }
        else if (purchase.Equals(InAppID_Coins3))
        {
            GoogleIAB.consumeProduct(InAppID_Coins3);
            PreferenceManager.incrementPlayerCoins(Coins3);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(499, "coins,", purchase, purchaseData, signature);
            CashPurchased(Coins3);
        }
        else if (purchase.Equals(InAppID_Coins4))
        {
            GoogleIAB.consumeProduct(InAppID_Coins4);
            PreferenceManager.incrementPlayerCoins(Coins4);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(999, "coins,", purchase, purchaseData, signature);
            CashPurchased(Coins4);
        }
        else if (purchase.Equals(InAppID_Coins5))
        {
            GoogleIAB.consumeProduct(InAppID_Coins5);
            PreferenceManager.incrementPlayerCoins(Coins5);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(1499, "coins,", purchase, purchaseData, signature);
            CashPurchased(Coins5);
        }
        else if (purchase.Equals(InAppID_Coins6))
        {
            GoogleIAB.consumeProduct(InAppID_Coins6);
            PreferenceManager.incrementPlayerCoins(Coins6);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(2999, "coins,", purchase, purchaseData, signature);
            CashPurchased(Coins6);
        }
        else if (purchase.Equals(InAppID_Coins7))
        {
            GoogleIAB.consumeProduct(InAppID_Coins7);
            PreferenceManager.incrementPlayerCoins(Coins7);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(4999, "coins,", purchase, purchaseData, signature);
            CashPurchased(Coins7);
        }
        ///////////////////////////CASH_PURCHASES/////////////////////////////////
        else if (purchase.Equals(InAppID_Cash1))
        {
            // These branches mirror the coin branches but call incrementPlayerCash. CashPurchased
            // carries only the amount, so listeners cannot tell whether coins or cash were added.
            GoogleIAB.consumeProduct(InAppID_Cash1);
            PreferenceManager.incrementPlayerCash(Cash1);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(99, "cash,", purchase, purchaseData, signature);
            CashPurchased(Cash1);
        }
        else if (purchase.Equals(InAppID_Cash2))
        {
            GoogleIAB.consumeProduct(InAppID_Cash2);
            PreferenceManager.incrementPlayerCash(Cash2);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(199, "cash,", purchase, purchaseData, signature);
            CashPurchased(Cash2);
        }
        else if (purchase.Equals(InAppID_Cash3))
        {
            GoogleIAB.consumeProduct(InAppID_Cash3);
            PreferenceManager.incrementPlayerCash(Cash3);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(499, "cash,", purchase, purchaseData, signature);
            CashPurchased(Cash3);
        }
        else if (purchase.Equals(InAppID_Cash4))
        {
            GoogleIAB.consumeProduct(InAppID_Cash4);
            PreferenceManager.incrementPlayerCash(Cash4);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(999, "cash,", purchase, purchaseData, signature);
            CashPurchased(Cash4);
        }
        else if (purchase.Equals(InAppID_Cash5))
        {
            GoogleIAB.consumeProduct(InAppID_Cash5);
            PreferenceManager.incrementPlayerCash(Cash5);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(1499, "cash,", purchase, purchaseData, signature);
            CashPurchased(Cash5);
        }
        else if (purchase.Equals(InAppID_Cash6))
        {
            GoogleIAB.consumeProduct(InAppID_Cash6);
            PreferenceManager.incrementPlayerCash(Cash6);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(2999, "cash,", purchase, purchaseData, signature);
            CashPurchased(Cash6);
        }
        else if (purchase.Equals(InAppID_Cash7))
        {
            GoogleIAB.consumeProduct(InAppID_Cash7);
            PreferenceManager.incrementPlayerCash(Cash7);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(4999, "cash,", purchase, purchaseData, signature);
            CashPurchased(Cash7);
        }
        ////////////////////////////Level purchase/////////////////////////
        else if (purchase.Equals(InAppID_Cash8))
        {
            // Records the ad-seen and in-app flags and saves Constants.Selected_Level as the
            // current level before any UI is told, so the unlock is stored even if the scene
            // callback does nothing.
            GoogleIAB.consumeProduct(InAppID_Cash8);
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(100, "levelUnlock,", purchase, purchaseData, signature);
            PreferenceManager.SetAdSeen();
            Debug.Log("RA: INappDone");
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Fight:Mission" + Constants.Selected_Level + ":Success:NextLevelDialogBox:inapp:success");
            PreferenceManager.SetInAppCheck();
            PreferenceManager.setCurrentLevel(Constants.Selected_Level);
            // Constants.Current_Scene decides the receiver: MainMenu when it is MENU, otherwise
            // the in-game HudScript.
            if (Constants.Current_Scene == Constants.Android_Scene.MENU) FindObjectOfType<MainMenu>().inAppSucess();
            else FindObjectOfType<HudScript>().inAppSucess();
            Debug.Log("RA: INappafter");
        }
        else if (purchase.Equals(InAppID_Cash9))
        {
            // Here the business event is logged before the consume call, the reverse of the other
            // branches. The nine flag setters then unlock players 2 to 10, and
            // MainMenu.playerInApp refreshes the menu.
            SingeltonBase<GAManager>.Instance.LogBusinessEvent(199, "playerUnlock,", purchase, purchaseData, signature);
            GoogleIAB.consumeProduct(InAppID_Cash9);
            PreferenceManager.SetPlayer2();
            PreferenceManager.SetPlayer3();
            PreferenceManager.SetPlayer4();
            PreferenceManager.SetPlayer5();
            PreferenceManager.SetPlayer6();
            PreferenceManager.SetPlayer7();
            PreferenceManager.SetPlayer8();
            PreferenceManager.SetPlayer9();
            PreferenceManager.SetPlayer10();
            FindObjectOfType<MainMenu>().playerInApp();
        }
    }

    /// <summary>
    /// The design event is logged for every failure, and its path is built from the currently
    /// selected level.
    /// </summary>
    void purchaseFailedEvent(string error, int errorCode)
    {
        Debug.Log("InAppHandler: purchaseFailedEvent: " + error);
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Fight:Mission" + Constants.Selected_Level + ":Success:inapp:fail");

        // An already-owned error means an earlier purchase of the product was never consumed.
        // Querying inventory re-verifies it, and because the callbacks are not cleared in this
        // branch, a later Success can still complete the caller's pending InAppCompleted.
        if (error.Contains("Item Already Owned"))
        {
            Debug.Log("InAppHandler: Item Already Owned, now querying");
            GoogleIAB.queryInventory(new string[] { InAppID_Coins1, InAppID_Coins2, InAppID_Coins3, InAppID_Coins4, InAppID_Coins5, InAppID_Coins6, InAppID_Coins7, InAppID_Cash1, InAppID_Cash2, InAppID_Cash3, InAppID_Cash4, InAppID_Cash5, InAppID_Cash6, InAppID_Cash7, InAppID_Cash8, InAppID_Cash9 });
        }
        else
        {
            // Any other error fires the cancel callback once and then clears both callbacks, so
            // the pending completion can no longer fire for this attempt.
            InAppCanceled();
            InAppCanceled = delegate { };
            InAppCompleted = delegate { };
        }
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("InAppHandler: consumePurchaseSucceededEvent: " + purchase);
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("InAppHandler: consumePurchaseFailedEvent: " + error);
    }



    #region Normal Methods

    public static void Purchase_AdRemoval()
    {
        Debug.Log("InAppHandler: Purchasing ad removal");
    }

    /// <summary>
    /// Each Purchase_* method only starts the Google Play purchase flow. The outcome arrives later
    /// through purchaseCompleteAwaitingVerificationEvent or purchaseFailedEvent, so callers should
    /// subscribe to InAppCompleted and InAppCanceled before calling.
    /// </summary>
    public static void Purchase_Cash1()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash1);
    }

    public static void Purchase_Cash2()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash2);
    }
    public static void Purchase_Cash3()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash3);
    }
    public static void Purchase_Cash4()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash4);
    }
    public static void Purchase_Cash5()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash5);
    }
    public static void Purchase_Cash6()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash6);
    }
    public static void Purchase_Cash7()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash7);
    }
    public static void Purchase_Cash8()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash8);
    }
    public static void Purchase_Cash9()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash9);
    }


    //For coins
    public static void Purchase_Coins1()
    {

        // The coin purchase methods work the same way as the cash ones above.
        GoogleIAB.purchaseProduct(InAppID_Coins1);

    }
    public static void Purchase_Coins2()
    {

        GoogleIAB.purchaseProduct(InAppID_Coins2);

    }
    public static void Purchase_Coins3()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins3);
    }
    public static void Purchase_Coins4()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins4);
    }
    public static void Purchase_Coins5()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins5);
    }
    public static void Purchase_Coins6()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins6);
    }
    public static void Purchase_Coins7()
    {

        GoogleIAB.purchaseProduct(InAppID_Coins7);

    }

    /// <summary>
    /// Runs the same sixteen-product query used on billing support, so owned purchases come back
    /// through queryInventorySucceededEvent and are re-verified there.
    /// </summary>
    public static void RestorePurchases()
    {
        GoogleIAB.queryInventory(new string[] { InAppID_Coins1, InAppID_Coins2, InAppID_Coins3, InAppID_Coins4, InAppID_Coins5, InAppID_Coins6, InAppID_Coins7, InAppID_Cash1, InAppID_Cash2, InAppID_Cash3, InAppID_Cash4, InAppID_Cash5, InAppID_Cash6, InAppID_Cash7, InAppID_Cash8, InAppID_Cash9 });

    }

    /// <summary>
    /// Maps a product ID to its amount and raises CashPurchased. Unlike the Android path, it
    /// consumes nothing, writes nothing to PreferenceManager and does not touch the one-shot
    /// callbacks.
    /// </summary>
    void purchaseSuccessfulEvent_iOS(string productID)
    {
        Debug.Log("*****purchaseSuccessfulEvent: " + productID);
        if (productID.Equals(InAppID_Coins1))
        {
            CashPurchased(Coins1);
        }
        else if (productID.Equals(InAppID_Coins2))
        {
            CashPurchased(Coins2);
        }
        else if (productID.Equals(InAppID_Coins3))
        {
            CashPurchased(Coins3);
        }
        else if (productID.Equals(InAppID_Coins4))
        {
            CashPurchased(Coins4);
        }
        else if (productID.Equals(InAppID_Cash1))
        {
            CashPurchased(Cash1);
        }
        else if (productID.Equals(InAppID_Cash2))
        {
            CashPurchased(Cash2);
        }
        else if (productID.Equals(InAppID_Cash3))
        {
            CashPurchased(Cash3);
        }
        else if (productID.Equals(InAppID_Cash4))
        {
            CashPurchased(Cash4);
        }

    }
    void purchaseFailureEvent_iOS(string productID)
    {
        Debug.Log("IOS: ******Store purchase fail");
    }

    #endregion
}
