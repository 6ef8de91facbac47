// The main menu as its scene holds it: the menu with its screens (each a mover with its on- and
// off-screen places), texts, door, player, store, IAP screen, energy bar and fade; mode selection
// with its two mode tiles, player customization with ten skins, and the in-app handler.
using UnityEngine;

public static partial class Scenes
{
    // A screen parked at its off-screen place (positions: 0 on screen, 1 off screen).
    static AnimateTweenUsingPositionArray Screen(string name, Vector3 on, Vector3 off)
    {
        // In positions, index 0 is the on-screen place and index 1 the off-screen one. The screen
        // starts off screen.
        var s = Make(name).AddComponent<AnimateTweenUsingPositionArray>();
        s.positions = new[] { on, off };
        s.transform.localPosition = off;
        return s;
    }

    static TextMesh Text(string name, Transform parent = null) { return Make(name, parent).AddComponent<TextMesh>(); }

    /// <summary>
    /// Returns the same object, so it can be hidden and assigned in one expression.
    /// </summary>
    static GameObject Off(GameObject go) { go.SetActive(false); return go; }

    static void MenuScreens(GameObject camera)
    {
        var menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.anim = menu.gameObject.AddComponent<Animator>();
        // The fade overlay goes on the camera passed in, not on the menu.
        menu.fadeOverlay = camera.AddComponent<CameraFade>();
        menu.waitingBG = Make("WaitingBG");
        menu.ModeObj = Off(Make("ModeObj"));
        menu.door = Make("Door");
        menu.StoreButton = Make("StoreButton");
        menu.PlayButton = Make("PlayButton");
        menu.LeaderBoardButton = Make("LeaderBoardButton");
        menu.WeaponLockingItem = Make("WeaponLock");
        menu.UnLockLevelScreen = Off(Make("UnlockLevel"));
        menu.connectingScreenTxt = Text("ConnectingText");
        menu.coinCurrency = Text("Coins");
        menu.cashCurrency = Text("Cash");
        menu.levelNumber = Text("XPLevel");
        menu.levelBar = Make("XPBar").transform;

        menu.BackButton = Screen("BackButton", new Vector3(-8, 4, 0), new Vector3(-12, 4, 0));
        menu.SelectMode = Screen("Modes", Vector3.zero, new Vector3(0, -20, 0));
        // The chained assignments make LevelsMain and LevelScreen one object, and fightLevelScreen
        // and RiotLevelScreen another. ModeSelection below refers to these same screens.
        menu.LevelsMain = menu.LevelScreen = Screen("LevelsMain", Vector3.zero, new Vector3(20, 0, 0));
        menu.fightLevelScreen = menu.RiotLevelScreen = Screen("FightLevels", Vector3.zero, new Vector3(-20, 0, 0));
        menu.Energy = Screen("EnergyPanel", Vector3.zero, new Vector3(0, 20, 0));
        menu.energyFillText = Text("EnergyFillText", menu.Energy.transform);
        menu.energyFillText.text = "REFILL ENERGY FOR 10 COINS";
        menu.energyTime = Text("EnergyTime", menu.Energy.transform);
        menu.energyFillButton = Make("EnergyFillButton", menu.Energy.transform);
        menu.LevelUp = Screen("LevelUp", Vector3.zero, new Vector3(0, 20, 0));
        menu.levelUpScreenVal = Text("LevelUpValue", menu.LevelUp.transform);
        menu.levelUpScreenReward = Text("LevelUpReward", menu.LevelUp.transform);
        menu.RateUs = Screen("RateUs", Vector3.zero, new Vector3(0, 20, 0));
        // The ad-not-available screen parks higher than the other panels, at y 28. It moves in 0.4
        // and starts inactive.
        menu.adNotAvailable = Screen("AdNotAvailable", Vector3.zero, new Vector3(0, 28, 0));
        menu.adNotAvailable.time = .4f;
        menu.adNotAvailable.gameObject.SetActive(false);

        menu.StoreScreen = Make("StoreScreen");
        // The store screen is rotated 180 about z.
        menu.StoreScreen.transform.localEulerAngles = new Vector3(0, 0, 180);
        Make("StoreScroll", menu.StoreScreen.transform).AddComponent<tk2dUIScrollableArea>();
        var store = Make("Store").AddComponent<NewStoreScript>();
        // There are four items, Item1 to Item4, whose prices go by index: Item1 costs 0 and Item4
        // costs 1000.
        store.items = new TextMesh[4];
        for (int i = 0; i < 4; i++) store.items[i] = Text("Item" + (i + 1), store.transform);
        store.prices = new[] { 0, 150, 400, 1000 };
        // The store's in-app panel starts hidden.
        store.inAppPanel = Off(Make("StoreInApp", store.transform));
        menu.StorePrefab = store.gameObject;

        menu.IAPScreen = Screen("IAPScreen", Vector3.zero, new Vector3(0, -20, 0));
        var iap = menu.IAPScreen.gameObject.AddComponent<IAPScreenManager>();
        iap.coinsPanel = Make("CoinsPanel", iap.transform);
        // The coins panel starts shown and the cash panel hidden.
        iap.cashPanel = Off(Make("CashPanel", iap.transform));
        iap.menu = menu;

        menu.mEnergyBar = Make("EnergyBar").AddComponent<EnergyBar>();
        menu.mEnergyBar.bar = Make("EnergyFill", menu.mEnergyBar.transform).transform;
        menu.mEnergyBar.valueText = Text("EnergyValue", menu.mEnergyBar.transform);

        menu.player = Make("Player");
        var walker = menu.player.AddComponent<Controller3DExample1>();
        // The walker gets two places, the origin and 4 units along z.
        walker.places = new[] { new Vector3(0, 0, 0), new Vector3(0, 0, 4) };
        menu.player.AddComponent<EnterExitDoor>();
        menu.playerAnim = Make("PlayerModel", menu.player.transform).AddComponent<Animator>();
        menu.energyRefillSound = Sound<AudioSource>(Make("EnergyRefillSound"));
        menu.energyConsumedSound = Sound<AudioSource>(Make("EnergyConsumedSound"));
        menu.levelUpSound = Sound<AudioSource>(Make("LevelUpSound"));

        menu.levels = Make("LevelButtons").AddComponent<LevelButtonsInitializer>();
        menu.levels.menu = menu;

        // ModeSelection goes on the Modes screen itself. Its two tiles are the escape tile and the
        // riot tile.
        var modes = menu.SelectMode.gameObject.AddComponent<ModeSelection>();
        modes.menu = menu;
        modes.ModeScreen = menu.SelectMode;
        modes.LevelScreen = menu.LevelsMain;
        modes.RiotLevelScreen = menu.RiotLevelScreen;
        ModeTile("EscapeTile", true, modes.transform);
        ModeTile("RiotTile", false, modes.transform);

        Customization(menu);
        Make("InAppHandler").AddComponent<InAppHandler>();
    }

    static void ModeTile(string name, bool escape, Transform parent)
    {
        var tile = Make(name, parent).AddComponent<ModeIni>();
        tile.isEscapeLevel = escape;
        // Each tile starts with its Locked child hidden and its Unlocked child shown.
        tile.locked = Off(Make(name + "Locked", tile.transform));
        tile.Unlocked = Make(name + "Unlocked", tile.transform);
        tile.Levelbar = Make(name + "Bar", tile.transform).transform;
        tile.Levelvalue = Text(name + "Level", tile.transform);
    }

    static void Customization(MainMenu menu)
    {
        var c = Make("Customization").AddComponent<PlayerCustomization>();
        c.Customization = Screen("CustomizationPanel", Vector3.zero, new Vector3(0, -20, 0));
        c.Player = Off(Make("SkinPlayer"));
        c.MainMenuEffect = Make("MainMenuEffect");
        // Customization shares the menu's own PlayButton rather than making a new one.
        c.PlayButton = menu.PlayButton;
        c.topBar = Make("TopBar");
        c.PlayerPosition = Make("PlayerPosition");
        c.PlayerParent = Make("Skins");
        // There are ten skins. Skin i + 1 sits at local x = 2i under Skins, and pos[i] is the
        // negative of that offset. With an unrotated, unscaled parent, placing Skins at pos[i]
        // brings that skin to x 0: pos[3] = -6 lines up Skin4, which sits at 6.
        c.pos = new Vector3[10];
        c.textureArray = new Texture[10];
        for (int i = 0; i < 10; i++)
        {
            c.pos[i] = new Vector3(-2 * i, 0, 0);
            c.textureArray[i] = new Texture { name = "Skin" + (i + 1) };
            Make("Skin" + (i + 1), c.PlayerParent.transform).transform.localPosition = new Vector3(2 * i, 0, 0);
        }
        c.MainPlayerMaterial = new Material { name = "PlayerMaterial" };
        c.PlayerCap = Make("PlayerCap");
        c.inAppBtn = Make("UnlockAllButton");
        c.AddBtn = Make("AdButton");
        // This screen parks at y -99 and starts inactive.
        c.adNotAvailable = Screen("SkinAdNotAvailable", Vector3.zero, new Vector3(0, -99, 0));
        c.adNotAvailable.gameObject.SetActive(false);
        c.SelectButton = Make("SelectButton");
        c.StartNowButton = Make("StartNowButton");
        // The customization background starts hidden.
        c.backGround = Off(Make("CustomizationBG"));
    }
}
