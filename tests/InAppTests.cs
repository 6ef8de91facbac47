/*
 * Runs the purchase flow against test doubles: GoogleIAB.MarkPaid lets a product's purchase go
 * through, receipts are checked by a GameServer started once for the class, and each test then
 * looks at the coins, levels or unlocks stored in PreferenceManager, with coins starting from 5.
 */
using System;
using Prime31;
using UnityEngine;
using Xunit;

public class InAppTests : SceneTest
{
    /// <summary>
    /// The static constructor starts one server on a free port for every test in the class and
    /// points ServerCallHandler at it.
    /// </summary>
    static InAppTests() { ServerCallHandler.ServerAddress = GameServer.Start(GameServer.FreePort()); }

    InAppHandler Handler()
    {
        var handler = new GameObject("iap").AddComponent<InAppHandler>();
        Host.Step();
        return handler;
    }

    [Fact]
    public void APaidCoinsPurchaseIsVerifiedAndCredited()
    {
        Host.Load(Scenes.Menu);
        Host.Step();
        GoogleIAB.MarkPaid(InAppHandler.InAppID_Coins3);
        InAppHandler.Purchase_Coins3();
        Host.Step();
        Assert.Equal(5 + InAppHandler.Coins3, PreferenceManager.getPlayerCoins());
        Assert.Equal("85", UnityEngine.Object.FindObjectOfType<MainMenu>().coinCurrency.text);
    }

    [Fact]
    public void ThePaidLevelLoadsFromTheMenuAndFromTheHud()
    {
        string loaded = null;
        Host.LevelLoader = s => loaded = s;
        Host.Load(Scenes.Menu);
        Host.Step();
        Constants.SelectedGameMode = Constants.GAME_MODE.FIGHTING;
        GameObject.Find("LevelButtons").SendMessage("OnLevelPressed", 4);
        GoogleIAB.MarkPaid(InAppHandler.InAppID_Cash8);
        GameObject.Find("MainMenu").SendMessage("AdOfferSelected");
        Host.Run(3);
        Assert.Equal(4, PreferenceManager.getCurrentLevel());
        Assert.Equal("fightingGameMode", loaded);

        // After Host.Reset(false), the same product is bought from a bare handler next to a HUD
        // with level 5 selected.
        Host.Reset(false);
        loaded = null;
        Handler();
        new GameObject("hud").AddComponent<HudScript>();
        Constants.Selected_Level = 5;
        GoogleIAB.MarkPaid(InAppHandler.InAppID_Cash8);
        InAppHandler.Purchase_Cash8();
        Host.Step();
        Assert.Equal(5, PreferenceManager.getCurrentLevel());
        Assert.Equal("fightingGameMode", loaded);
    }

    [Fact]
    public void ThePaidAllPlayersOfferUnlocksEveryPlayer()
    {
        Host.Load(Scenes.Menu);
        Host.Step();
        GoogleIAB.MarkPaid(InAppHandler.InAppID_Cash9);
        InAppHandler.Purchase_Cash9();
        Host.Step();
        Assert.Equal(1, PreferenceManager.getPlayer10());
        Assert.Equal(1, PreferenceManager.getPlayerInAppCheck());
        Assert.False(UnityEngine.Object.FindObjectOfType<PlayerCustomization>().inAppBtn.activeSelf);
    }

    [Fact]
    public void UnpaidOrForgedPurchasesCreditNothing()
    {
        InAppHandler handler = Handler();
        bool canceled = false;
        InAppHandler.InAppCanceled += () => canceled = true;
        // Coins7 was never marked paid, so the purchase raises InAppCanceled.
        InAppHandler.Purchase_Coins7();
        Assert.True(canceled);

        string data = null;
        Action<string, string> keep = (d, s) => data = d;
        // keep copies the purchase data sent for verification, and it is removed again so the
        // static event does not hold it after this test.
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += keep;
        GoogleIAB.MarkPaid(InAppHandler.InAppID_Coins1);
        InAppHandler.Purchase_Coins1();
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= keep;
        Host.Step();
        handler.verifyReceiptForAndroid(data, "forged");
        // Both replays carry a forged signature, one also with the product switched to Coins7;
        // only the genuine Coins1 purchase is credited.
        handler.verifyReceiptForAndroid(data.Replace(InAppHandler.InAppID_Coins1, InAppHandler.InAppID_Coins7), "forged");
        Host.Step();
        Assert.Equal(5 + InAppHandler.Coins1, PreferenceManager.getPlayerCoins());
    }

    [Fact]
    public void NoServerAnswerGivesNoResponce()
    {
        string old = ServerCallHandler.ServerAddress;
        // Nothing is listening on a free port, so the request cannot connect.
        ServerCallHandler.ServerAddress = "http://127.0.0.1:" + GameServer.FreePort() + "/";
        // code starts as Success so the assert shows the callback replaced it.
        ServerConstants.ResponceStatusCodes code = ServerConstants.ResponceStatusCodes.Success;
        string message = null;
        ServerCallHandler.VerifyInappPurchase(Handler(), "{}", "s", (c, m, sku) => { code = c; message = m; });
        Host.Step();
        // The address is put back before the asserts so a failing assert cannot leave later tests
        // pointed at the dead port.
        ServerCallHandler.ServerAddress = old;
        Assert.Equal(ServerConstants.ResponceStatusCodes.NoResponce, code);
        Assert.Equal(ServerConstants.Responce_NoInternetError, message);
    }
}
