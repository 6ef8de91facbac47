/*
 * Drives the main menu scene through simulated input and checks its screens, currency texts,
 * energy rules, skins and store against saved preferences. Menu loads the scene and keeps the
 * MainMenu instance in a field. Send delivers a Unity message by object name and then runs the
 * host so animations settle, and Shown decides visibility from a screen's position. Tests that
 * seed PlayerPrefs or PreferenceManager must do so before calling Menu, because the start screen
 * reads those values when it starts.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Set by Menu; tests read screens and texts from it after loading.
    /// </summary>
    MainMenu menu;
    /// <summary>
    /// Scene name the menu asked to load; stays null until a load is requested, so Assert.Null
    /// proves no level started.
    /// </summary>
    string loaded;

    MainMenu Menu()
    {
        // Records the requested scene name in place of a real load, so the test stays in the menu.
        Host.LevelLoader = s => loaded = s;
        Host.Load(Scenes.Menu);
        // One step runs startup code before the component is looked up.
        Host.Step();
        return menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
    }

    void Send(string target, string message, object arg = null)
    {
        GameObject.Find(target).SendMessage(message, arg);
        // Runs 2.5 seconds of simulated time so tweens started by the message can reach their
        // target before positions are compared.
        Host.Run(2.5f);
    }

    /// <summary>
    /// A tweened screen counts as visible only when it rests exactly at its first position; a
    /// screen still moving reads as hidden.
    /// </summary>
    bool Shown(AnimateTweenUsingPositionArray screen) { return screen.transform.localPosition == screen.positions[0]; }

    [Fact]
    public void StartShowsCurrencyXpAndEnergy()
    {
        // 400 XP should read as level 2 with the bar 400/600 full, checked to three decimals; with
        // empty prefs, coins, cash and energy show their defaults 5, 200 and 10.
        PreferenceManager.setXP(400);
        Menu();
        Assert.Equal("5", menu.coinCurrency.text);
        Assert.Equal("200", menu.cashCurrency.text);
        Assert.Equal("2", menu.levelNumber.text);
        Assert.Equal(400f / 600f, menu.levelBar.localScale.x, 3);
        Assert.Equal("10", menu.mEnergyBar.valueText.text);
    }

    [Fact]
    public void FightLevelsLoadWhenUnlockedElseOfferTheUnlock()
    {
        // Stores 25 directly, but the getter reads it back clamped to the last fight level, 20.
        PlayerPrefs.SetInt(PreferenceManager.FightLevel, 25);
        Menu();
        Send("MainMenu", "OnPlayButtonPressed");
        Assert.True(Shown(menu.SelectMode));
        Send("Modes", "OnFightPressed");
        Assert.Equal(20, PreferenceManager.GetFightingLevel());
        Assert.True(Shown(menu.RiotLevelScreen) && !Shown(menu.SelectMode));

        // Level 21 is past the unlocked 20, so the unlock offer opens and nothing loads; level 20
        // loads the fight scene and spends one of the 10 energy points.
        Send("LevelButtons", "OnLevelPressed", 21);
        Assert.True(menu.UnLockLevelScreen.activeSelf);
        Assert.Null(loaded);
        Send("LevelButtons", "OnLevelPressed", 20);
        Assert.Equal("fightingGameMode", loaded);
        Assert.Equal(9, EnergyManager.EnergyValue);
    }

    [Fact]
    public void WithoutEnergyTheEnergyPanelOpensInsteadOfPlay()
    {
        // Stored as a fraction: 0.05 is below one whole point, so play is refused and the energy
        // panel shows 10 minutes to the next point.
        PreferenceManager.setEnergyValue(0.05f);
        Menu();
        Send("Modes", "OnSurvivalPressed");
        Assert.Null(loaded);
        Assert.True(Shown(menu.Energy));
        Assert.Equal("10", menu.energyTime.text);
    }

    [Fact]
    public void EnergyComesBackAPointEachTenMinutesAlsoWhileClosed()
    {
        PreferenceManager.setEnergyValue(0f);
        // Closed 1250 seconds ago gives two points (1200 s) with 50 s toward the third; 8 missing
        // points need 4800 s, less 50, so about 4750 remain.
        PlayerPrefs.SetString("gameclosetime", DateTime.Now.AddSeconds(-1250).ToString());
        Assert.Equal(2, EnergyManager.EnergyValue);
        Assert.InRange(EnergyManager.RemainingSeconds, 4748f, 4752f);
        EnergyManager.UseEnergy();
        Assert.Equal(1, EnergyManager.EnergyValue);
        Assert.True(EnergyManager.HasEnoughEnergyToPlay());
        EnergyManager.UseEnergy();
        Assert.False(EnergyManager.HasEnoughEnergyToPlay());

        // A day away is more than the 6000 s a full refill needs, so energy caps at 10 and no time
        // remains.
        PlayerPrefs.SetString("gameclosetime", DateTime.Now.AddDays(-1).ToString());
        Assert.Equal(10, EnergyManager.EnergyValue);
        Assert.Equal(0f, EnergyManager.RemainingSeconds);
    }

    [Fact]
    public void RefillCostsTenCoinsElseOpensTheInAppPanel()
    {
        // 0.3 reads back as 3 points; with no coins saved, the refill opens the in-app panel and
        // energy is unchanged.
        PreferenceManager.setEnergyValue(0.3f);
        Menu();
        Send("MainMenu", "OnEnergyRefillPressed");
        Assert.True(menu.StorePrefab.GetComponent<NewStoreScript>().inAppPanel.activeSelf);
        Assert.Equal(3, EnergyManager.EnergyValue);

        // 12 coins cover the 10-coin refill, leaving 2 and energy full.
        PreferenceManager.setPlayerCoins(12);
        Send("MainMenu", "OnEnergyRefillPressed");
        Assert.Equal(10, EnergyManager.EnergyValue);
        Assert.Equal("2", menu.coinCurrency.text);
    }

    [Fact]
    public void BackClosesIapThenEnergyThenTheView()
    {
        Menu();
        Send("MainMenu", "OnPlayButtonPressed");
        Send("Modes", "OnEscapePressed");
        Send("MainMenu", "OnBackButtonPressed");
        Assert.True(Shown(menu.SelectMode) && Shown(menu.BackButton) && !Shown(menu.LevelScreen));
        Send("MainMenu", "OnEnergyPressed");
        Send("MainMenu", "OnAdCashPressed");
        var iap = menu.IAPScreen.GetComponent<IAPScreenManager>();
        Send("MainMenu", "OnBackButtonPressed");
        Assert.True(iap.coinsPanel.activeSelf && Shown(menu.IAPScreen));
        Send("MainMenu", "OnBackButtonPressed");
        Assert.False(Shown(menu.IAPScreen));
        Assert.True(Shown(menu.Energy));
        Send("MainMenu", "OnBackButtonPressed");
        Assert.False(Shown(menu.Energy));
        Assert.Equal(MainMenu.View.MODES, menu.currentView);
        Send("MainMenu", "OnBackButtonPressed");
        Assert.Equal(MainMenu.View.START, menu.currentView);
        Assert.True(menu.PlayButton.activeSelf);

        // The level-up screen stays put when back is pressed.
        Send("MainMenu", "ShowLevelUpScreen", 3);
        Send("MainMenu", "OnBackButtonPressed");
        Assert.True(Shown(menu.LevelUp));
    }

    [Fact]
    public void RateUsAsksAtLevelsTwoAndFiveUntilAnswered()
    {
        // Before continuing from level up, Later lets the prompt show again, while No stops it.
        PreferenceManager.setXP(300);
        Menu();
        Send("MainMenu", "OnLevelUpContinuePressed");
        Assert.True(Shown(menu.RateUs));
        Send("MainMenu", "RateUsLATER");
        Send("MainMenu", "OnLevelUpContinuePressed");
        Assert.True(Shown(menu.RateUs));
        Send("MainMenu", "RateUsNO");
        Send("MainMenu", "OnLevelUpContinuePressed");
        Assert.False(Shown(menu.RateUs));
    }

    [Fact]
    public void SkinsBrowseUnlockByAdAndSelect()
    {
        Menu();
        var c = UnityEngine.Object.FindObjectOfType<PlayerCustomization>();
        Send("Customization", "OnCustomization");
        Send("Customization", "ForwardButton");
        Assert.True(c.AddBtn.activeSelf && !c.SelectButton.activeSelf);
        Assert.Equal(c.pos[1], c.PlayerParent.transform.localPosition);

        // A filled rewarded ad lets the ad button unlock the second skin; selecting it applies its
        // texture and returns to MODES.
        TapdaqManager.Instance.FillAd(AdTypes.Rewarded);
        Send("Customization", "ShowAdButton");
        Assert.Equal(1, PreferenceManager.getPlayer2());
        Send("Customization", "characterButton");
        Assert.Equal("Skin2", c.MainPlayerMaterial.mainTexture.name);
        Assert.Equal(MainMenu.View.MODES, menu.currentView);
    }

    [Fact]
    public void StoreItemsAreBoughtWithCashEquippedOrOfferedInApp()
    {
        Menu();
        var store = menu.StorePrefab.GetComponent<NewStoreScript>();
        // Item arguments count from 1 while prices are indexed from 0, so item 2 costs prices[1];
        // buying also equips it.
        Send("Store", "OnItemPressed", 2);
        Assert.Equal("" + (200 - store.prices[1]), menu.cashCurrency.text);
        Assert.Equal(new[] { "BOUGHT", "EQUIPPED", "BUY" }, new[] { store.items[0].text, store.items[1].text, store.items[2].text });
        // Equipping an owned item leaves cash unchanged.
        Send("Store", "OnItemPressed", 1);
        Assert.Equal(1, PreferenceManager.getItemEquipped());
        Assert.Equal(200 - store.prices[1], PreferenceManager.getPlayerCash());

        // Item 3 opens the in-app panel and is neither bought nor paid for.
        Send("Store", "OnItemPressed", 3);
        Assert.True(store.inAppPanel.activeSelf);
        Assert.False(PreferenceManager.getitemBought(3));
        Assert.Equal(200 - store.prices[1], PreferenceManager.getPlayerCash());
    }
}
