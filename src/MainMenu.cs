/*
 * Runs the main menu scene. Start applies saved-progress defaults, fills the energy bar, currency
 * and XP displays, and then either shows the start view or, when Constants.OnNextPressed is set,
 * goes straight into play. The currentView field, together with the isIAPView and isEnergyView
 * flags, records which panel is open, and OnBackButtonPressed unwinds them in a fixed order of
 * priority. Starting a level runs through loadGameplayScene, which checks and spends energy,
 * slides in the level screen for the chosen mode, and then lets loadLevelAfterDelay fade out and
 * load the gameplay scene. Panels are moved with AnimateTweenUsingPositionArray, using index 0 to
 * open them and 1 to close them, while ignoreInput blocks the back button during transitions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenu : MonoBehaviour
{	
		#region Variables
		#region GameObjects
	public GameObject waitingBG;
	public GameObject ModeObj;
	public CameraFade fadeOverlay;
	public GameObject door;
	public GameObject player;
	public GameObject StorePrefab;
	public GameObject StoreScreen;
	public GameObject StoreButton;
	public GameObject PlayButton;
	public GameObject LeaderBoardButton;
	public GameObject energyFillButton;
		#endregion

		#region Animation and Tween Controls
	public Animator anim;
	public AnimateTweenUsingPositionArray BackButton;
	public AnimateTweenUsingPositionArray SelectMode;
	public AnimateTweenUsingPositionArray adNotAvailable;
	public AnimateTweenUsingPositionArray Energy;
	public AnimateTweenUsingPositionArray fightLevelScreen;
	public AnimateTweenUsingPositionArray LevelsMain;
	public AnimateTweenUsingPositionArray LevelScreen;
	public AnimateTweenUsingPositionArray RiotLevelScreen;
	public AnimateTweenUsingPositionArray RateUs;
	public AnimateTweenUsingPositionArray LevelUp;
	public AnimateTweenUsingPositionArray IAPScreen;
		#endregion

		#region Text Controls
	public TextMesh connectingScreenTxt;
	public TextMesh coinCurrency;
	public TextMesh cashCurrency;
	public TextMesh energyFillText;
	public TextMesh levelNumber;
	public Transform levelBar;
	public TextMesh levelUpScreenVal;
	public TextMesh levelUpScreenReward;
	public GameObject WeaponLockingItem;
	public TextMesh energyTime;
		#endregion

		#region LevelController
	public LevelButtonsInitializer levels;
	public LevelType selectedLevelType = LevelType.SERIAL;
	public View currentView;
		#endregion

		#region ViewControl
	private bool isEnergyView = false;
	private bool isHealthView = false;
	private bool isLeaderboardView = false;
	public bool isIAPView = false;
		#endregion

		#region AudioSources
	public AudioSource energyRefillSound;
	public AudioSource energyConsumedSound;
	public AudioSource levelUpSound;
		#endregion

	private bool ignoreInput = false;
	private bool isOnConnectingScreen = false;
	public EnergyBar mEnergyBar;
	public Animator playerAnim;
		#region BooleanVariables
	public bool isAttacking = false;
	private bool isShowingConnectingForLeaderboard = false;
	private bool loadingEnergy=false;
		#endregion

	public GameObject UnLockLevelScreen;
		#endregion
		#region Events
    /// <summary>
    /// Each event starts with an empty delegate, so raising it never needs a null check.
    /// </summary>
    public static event Action OnPlayPressed = delegate { };
    public static event Action OnPlayFromStore = delegate { };
    public static event Action OnLevel1Pressed = delegate { };
    public static event Action OnUpgradePressedEvent = delegate { };
    public static event Action OnBackPressed = delegate { };
		#endregion

    /// <summary>
    /// While the flag is true, OnBackButtonPressed returns before doing anything. It is set around
    /// panel animations and dialogs.
    /// </summary>
    public void SetIgnoreInput(bool flag)
    {
        ignoreInput = flag;
    }

		#region TutorialSetup
    public static bool IsTutorialAllowed = false;
    /// <summary>
    /// Runs on every Start, so level 1 is always marked unlocked.
    /// </summary>
    private void setDefaultLevels()
    {
        PreferenceManager.setLevelUnlocked(1);
    }
		#endregion
    void hideTapdaqAd() {
		NORRELIATapdaqHandler.Instance.CloseMenuAd();
	}
	void showTapdaqAd() {
	}
    /// <summary>
    /// Pushes EnergyManager.EnergyValue to the bar every 10 seconds, so regenerated energy shows up
    /// within about 10 s. The loop has no exit of its own and stops only when Unity stops the
    /// coroutine along with the object.
    /// </summary>
    IEnumerator UpdateEnergyBar() {
        while (true) {
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
            yield return new WaitForSeconds(10);
        }
    }

		#region Main Function calling
    void Start()
    {        
	    // Launch content is shown only once the saved tutorial flag reads 1.
	    if (PreferenceManager.getTutorialHasPlayed() == 1) {
				AdManager.ShowPHContent ("game_launch");
		}
        StartCoroutine(UpdateEnergyBar());
        fadeOverlay.SetScreenOverlayColor(new Color(0, 0, 0, 0));
        setDefaultLevels();
        // Item 1 is marked bought on every start and is equipped whenever the saved equipped id is
        // 0, so the store always has a default.
        PreferenceManager.setitemBought(1);
        if (PreferenceManager.getItemEquipped() == 0)
        {
            PreferenceManager.setItemEquipped(1);
        }
        Constants.level = PreferenceManager.getXP_LEVEL();
		mEnergyBar.updateBar(EnergyManager.EnergyValue);
		// Skipped when arriving through OnNextPressed, so this event is logged only for a normal
		// arrival at the menu.
		if (!Constants.OnNextPressed) {
			GAManager.Instance.LogDesignEvent (GAManager.SplashStart + ":" + GAManager.MainMenuScreen);
		}
		Constants.reset();
		reloadCash();		
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		// Both values need an initial value because ref arguments must be definitely assigned; the
		// bar then uses whatever the call leaves in them.
		int remainingXP=1;
		int totalXP=1;
		int level = PreferenceManager.getXP_LEVEL(ref remainingXP,ref totalXP);
		levelNumber.text = level.ToString();
		// The bar's width is the XP ratio. For example, remainingXP 30 and totalXP 120 give an
		// x-scale of 0.25.
		levelBar.localScale = new Vector3(((float)remainingXP / (float)totalXP),1,1);
		InAppHandler.initialize();
		reloadCash();

		// OnPlayButtonPressed clears OnNextPressed again, so only this one arrival skips the start
		// view.
		if (Constants.OnNextPressed) {
			OnPlayButtonPressed ();
		} else {
			showTapdaqAd ();
		}
    }
		#endregion

		#region STORE
    void onStorePressed()
    {
        StorePrefab.GetComponent<NewStoreScript>().refreshItems();
        int equipped = PreferenceManager.getItemEquipped();
        // Equipped item n scrolls to (n-1)*0.1, so item 4 gives 0.3. An equipped id of 0 is
        // clamped to 0 instead of -0.1.
        StoreScreen.gameObject.GetComponentInChildren<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent((equipped - 1 == -1 ? 0 : equipped - 1) * .1f);
        currentView = View.STORE;
        BackButton.MoveToPostion(0);
        PlayButton.SetActive(false);

        // Rotating to Z 0 brings the store into view; OnBackButtonPressed hides it again by
        // rotating to -180.
        LeanTween.rotateZ(StoreScreen, 0f, .5f).setEase(LeanTweenType.easeOutBack);
		GAManager.Instance.LogDesignEvent(GAManager.Store);
    }
    public void ItemSelected()
    {
        ignoreInput = true;
        // Blocks the back button for 0.9 s while the selection animation plays.
        // SelectionAnimationEnded is called by name through Invoke, so renaming it breaks the
        // unblock.
        Invoke("SelectionAnimationEnded", .9f);
    }

    void SelectionAnimationEnded()
    {
        ignoreInput = false;
    }
		#endregion

    IEnumerator CheckAdLoad() {
        waitingBG.SetActive(false);
        yield return new WaitForSeconds(1);
        waitingBG.SetActive(false);
	}
		#region Enable and Disable
    private void OnEnable()
    {
        // Both subscriptions are removed in OnDisable, so the static InAppHandler events do not
        // call into a disabled or destroyed menu.
        InAppHandler.AdStatusRecieved += AdStatus;
        InAppHandler.CashPurchased += updateCash;		
		StartCoroutine (CheckAdLoad());
    }

    private void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;
    }

    // Update is called once per frame
    void Update()
    {
    }
		#endregion
		#region Storing/Reloading Money
    /// <summary>
    /// Reads the saved coin and cash totals; call it after anything changes them.
    /// </summary>
    public void reloadCash()
    {
        coinCurrency.text = "" + PreferenceManager.getPlayerCoins();
        cashCurrency.text = "" + PreferenceManager.getPlayerCash();
    }

		#endregion
		#region AdS
    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
        // Only a true status is acted on. A false status leaves AdsRemoved as it was, so ads are
        // never turned back on here.
        if (status)
        {
            PreferenceManager.AdsRemoved = true;
        }
    }

    void updateCash(int c)
    {
        print("Coins bought" + c);
        reloadCash();
    }

    void OnMoreGamePressed()
    {
    }
		#endregion

		#region LEVELS
    public void OnPlayButtonPressed()
    {
       FindObjectOfType<PlayerCustomization>().enablePlayerCheck(); 
       FindObjectOfType<PlayerCustomization>().OnCustomizationDown();
       FindObjectOfType<PlayerCustomization>().checkPlayerCap(); 
       hideTapdaqAd ();
        LeanTween.rotateY(door, -70f, 1f);
        // On the very first launch, mode selection is skipped: the launch is recorded, level 1 is
        // selected and gameplay loads at once.
        if (PreferenceManager.isFirstLaunch())
        {
            PreferenceManager.setFirstLaunch();
            Constants.Selected_Level = 1;
			if (!Constants.OnNextPressed) {
				GAManager.Instance.LogDesignEvent ("PlayerCustomization:StartNow");
			}
			loadGameplayScene();
        }
        else
        {
			if (!Constants.OnNextPressed) {
				GAManager.Instance.LogDesignEvent (GAManager.SplashStart+":"+GAManager.MainMenuScreen+":"+GAManager.PlayButtonMainMenu);
			}
            currentView = View.MODES;
            PlayButton.SetActive(false);
            SelectMode.MoveToPostion(0, false,.5f);
            BackButton.MoveToPostion(0, false,.5f);
        }
		// This event is logged on both paths, whether or not OnNextPressed was set.
		GAManager.Instance.LogDesignEvent (GAManager.SplashStart+":"+GAManager.MainMenuScreen+":"+GAManager.PlayButtonMainMenu+":"+GAManager.LevelScreen);
		Constants.OnNextPressed = false;
    }

    void enterPlayer()
    {
        player.GetComponentInChildren<EnterExitDoor>().overrideMovement = false;
        player.GetComponent<Controller3DExample1>().togglePosition();
    }
		#endregion

		#region ADStuff
		//AD UNLOCKING LEVEL 
		public void ShowAdToUnlockLevel()
		{
		// One loaded ad of either kind is enough. The level is unlocked and loading starts right
		// after the ad is shown, without waiting for it to finish. Otherwise a notice slides in
		// and is reset one second later.
		if(TapdaqManager.IsVideoAdLoaded || TapdaqManager.IsInterstitialAdLoaded )
		{
			ShowAds();
			// loadGameplayScene can still open the energy panel instead of loading, if there is
			// too little energy.
			PreferenceManager.setCurrentLevel(Constants.Selected_Level);
			loadGameplayScene();
			
			GAManager.Instance.LogDesignEvent ("LevelSelection:Mission"+Constants.Selected_Level+"::UnlockLevelDialogBox:ad");
		}
		else
		{
			adNotAvailable.gameObject.SetActive(true);
			adNotAvailable.MoveToPostion(0, false, .5f);
			Invoke("ResetAdNot",1f);
		}
		}
		public void ResetAdNot()
		{
			adNotAvailable.gameObject.SetActive(false);
			Vector3 pos = adNotAvailable.gameObject.transform.localPosition;
			pos.y = 28;
			// Hides the notice and puts it back at local y 28, ready for its next showing.
			adNotAvailable.transform.localPosition = pos;
		}
		public void ShowAds()
		{
			AdManager.ShowMopub();
		}
		#endregion
		#region In-App Offers
    void AdOfferSelected()
    {
        // The amount is appended with no separator, so the fragment reads BuyCash225000.
        String gaString = Constants.IAPEventFlowString + ":" + GAManager.BuyCash + 225000;
        GAManager.Instance.LogDesignEvent(gaString);

        InAppHandler.InAppCanceled += () => { GAManager.Instance.LogDesignEvent(gaString + ":" + GAManager.Fail); };
        InAppHandler.InAppCompleted += () => { };
		GAManager.Instance.LogDesignEvent ("LevelSelection:Mission"+Constants.Selected_Level+":inapp");
        InAppHandler.Purchase_Cash8();        
    }

    void PlayerInAppSelected()
    {
        String gaString = Constants.IAPEventFlowString + ":" + GAManager.BuyCash + 225000;
        GAManager.Instance.LogDesignEvent(gaString);

        InAppHandler.InAppCanceled += () => { GAManager.Instance.LogDesignEvent(gaString + ":" + GAManager.Fail); };
        InAppHandler.InAppCompleted += () => { };
		GAManager.Instance.LogDesignEvent ("PlayerCustomization:UnlockAllPlayers:inapp");
        InAppHandler.Purchase_Cash9();      
    }

    public void playerInApp()
    {
        PreferenceManager.SetPlayerInAppCheck();
        FindObjectOfType<PlayerCustomization>().disableInAppButton();
    }
		#endregion
    /// <summary>
    /// Records the purchase and starts the selected level. The energy check in loadGameplayScene
    /// still applies.
    /// </summary>
    public void inAppSucess()
    {
        PreferenceManager.SetInAppCheck();
        PreferenceManager.setCurrentLevel(Constants.Selected_Level);
        loadGameplayScene();

    }

    public void loadGameplayScene()
    {
		// Energy is spent before the screen moves. When there is too little, nothing is spent and
		// the energy panel opens instead.
		if (EnergyManager.HasEnoughEnergyToPlay ()) {
			EnergyManager.UseEnergy ();
			mEnergyBar.updateBar (EnergyManager.EnergyValue);
			// NORMAL slides LevelScreen, FIGHTING slides RiotLevelScreen, and any other mode
			// slides LevelsMain. In each case the load coroutine starts only from the tween's
			// completion callback.
			if (Constants.SelectedGameMode == Constants.GAME_MODE.NORMAL) {
				LevelScreen.MoveToPostion (1, false, 0, () => {
					StartCoroutine (loadLevelAfterDelay ());
				});
			} else if (Constants.SelectedGameMode == Constants.GAME_MODE.FIGHTING) {
				RiotLevelScreen.MoveToPostion (1, false, 0, () => {
					StartCoroutine (loadLevelAfterDelay ());
				});
			} else {
				LevelsMain.MoveToPostion (1, false, 0, () => {
					StartCoroutine (loadLevelAfterDelay ());
				});
			}
		} else {
			OnEnergyPressed ();
		}
    }


    IEnumerator loadLevelAfterDelay()
    {
        // The id ends with the mission number, so level 3 gives "...:LevelScreen:Mission3".
        GAManager.Instance.LogDesignEvent(GAManager.SplashStart+":"+GAManager.MainMenuScreen+":"+GAManager.PlayButtonMainMenu+":"+GAManager.LevelScreen+":"+GAManager.Mission+Constants.Selected_Level);
        fadeOverlay.StartFade(new Color(0, 0, 0, 1), 5);
        // The scene is loaded two seconds after the fade to opaque black begins.
        yield return new WaitForSeconds(2);
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		// FIGHTING mode loads "fightingGameMode"; every other mode loads "office environment".
		if (Constants.SelectedGameMode == Constants.GAME_MODE.FIGHTING) {
			Application.LoadLevel ("fightingGameMode");
		} else {
			Application.LoadLevel ("office environment");
		}
        
    }

    #region IAP Screen
    private void OnAdCoinsPressed()
    {
        hideTapdaqAd();
        SetIgnoreInput(true);
        // Resets the purchase event prefix to the IAP screen id, so later purchase events build on
        // it.
        Constants.IAPEventFlowString = GAManager.IAPScreen;
        GAManager.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;
        IAPScreen.MoveToPostion(0, false, 0, () =>
        {
            // Input is unblocked only once the panel has finished moving in.
            SetIgnoreInput(false);
        });
    }

    private void OnAdCashPressed()
    {
        SetIgnoreInput(true);
        Constants.IAPEventFlowString = GAManager.IAPScreen;
        GAManager.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;
        IAPScreen.MoveToPostion(0, false, 0, () =>
        {
            // SendMessage calls any method named onGetCash on the panel's components once the
            // panel is in place.
            IAPScreen.SendMessage("onGetCash");
        });
    }
    #endregion

    /// <summary>
    /// The order is ignoreInput, then the open IAP panel, then the energy panel, then currentView.
    /// Only the first matching case runs.
    /// </summary>
    public void OnBackButtonPressed()
    {
        print(currentView);
        if (ignoreInput)
        {
            return;
        }
        else if (isIAPView)
        {
            // onBACK's return value decides whether the IAP view counts as still open.
            isIAPView = IAPScreen.GetComponent<IAPScreenManager>().onBACK();
            return;
        }
        else if (isEnergyView)
        {
            isEnergyView = false;
            Energy.MoveToPostion(1, false, 0);
            return;
        }
        else if (currentView == View.START)
        {
            // Back on the start view quits the application.
            Application.Quit();
        }
        else if (currentView == View.STORE)
        {        
            BackButton.MoveToPostion(1);
            currentView = View.START;
            PlayButton.SetActive(true);
            LeanTween.rotateZ(StoreScreen, -180f, .5f).setEase(LeanTweenType.easeOutBack);
            // Leaving the store plays a one-second attack animation and slides WeaponLockingItem
            // out to x -1000.
            StartCoroutine(attackCoroutine());
            LeanTween.moveLocalX(WeaponLockingItem, -1000, .25f);
        }
        else if (currentView == View.LEVELS)
        {
            LeanTween.rotateY(door, 0f, 1f);
            // The views step back one level at a time: LEVELS goes to MODES, and MODES goes to
            // START.
            currentView = View.MODES;
            LevelsMain.MoveToPostion(1, false, 0, () => {
            });
            fightLevelScreen.MoveToPostion(1, false, 0, () => {
                
            });
            SelectMode.MoveToPostion(0, false, .5f);
            BackButton.MoveToPostion(0);
        }
        else if (currentView == View.MODES)
        {
            LeanTween.rotateY(door, 0f, 1f);
            currentView = View.START;
            SelectMode.MoveToPostion(1, false, 0, () =>
            {
            });
            PlayButton.SetActive(true);
            
            BackButton.MoveToPostion(1);
            showTapdaqAd ();
        }

    }
    public void OnEnergyPressed() {
		hideTapdaqAd ();
        isEnergyView = true;
        // Integer truncation plus one rounds up the steps. For example, 250 s at 120 s per point
        // gives 2 + 1 = 3.
        int remainingSteps = (int)(EnergyManager.RemainingSeconds / EnergyManager.SecondsPerPoint)+1;
        energyTime.text = "" + remainingSteps;
		// The refill button shows only when energy is below the maximum; at full energy the time
		// text is blanked and a notice is shown instead.
		energyFillButton.SetActive (EnergyManager.EnergyValue < EnergyManager.MaxEnergy);
		if (EnergyManager.EnergyValue==EnergyManager.MaxEnergy) {
			energyFillText.text = "YOUR ENERGY IS CURRENTLY FULL";
			energyTime.text = " ";
		}
        Energy.MoveToPostion(0);
    }

    void OnEnergyRefillPressed()
    {
		// A refill costs 10 coins. With fewer than 10 coins the in-app panel opens instead. With
		// enough coins but full energy, nothing happens.
		if (PreferenceManager.getPlayerCoins () >= 10 && EnergyManager.EnergyPercentage < 1) {
			EnergyManager.FillEnergy();
			PreferenceManager.decrementPlayerCoins (10);
			reloadCash ();
			OnEnergyRefillCanceled ();
			Methods.playSound (energyRefillSound);
			mEnergyBar.updateBar(EnergyManager.EnergyValue);
		} else if (PreferenceManager.getPlayerCoins () < 10) {
			StorePrefab.GetComponent<NewStoreScript> ().ShowInAppPanel (true);
			OnEnergyRefillCanceled ();
		}
    }

    void OnEnergyRefillCanceled()
    {
        Energy.MoveToPostion(1);
    }

    void OnLevelUpContinuePressed()
    {
        SetIgnoreInput(false);
        LevelUp.MoveToPostion(1, false, 0, () => {
           
            // The rate prompt appears only at XP levels 2 and 5, and only until the player has
            // answered yes or no. While it shows, input stays blocked.
            if (!PreferenceManager.HasRatedUs)
            {
                if (PreferenceManager.getXP_LEVEL() == 2 || PreferenceManager.getXP_LEVEL() == 5)
                {
                    RateUs.MoveToPostion(0);
                    SetIgnoreInput(true);
                }
            }

        });
    }

    void ShowLevelUpScreen(int level)
    {
        // Blocks input until OnLevelUpContinuePressed unblocks it.
        SetIgnoreInput(true);
        levelUpScreenVal.text = level.ToString();
        LevelUp.MoveToPostion(0);
		Methods.playSound (levelUpSound);
    }

    void RateUsYES()
    {
        // Yes and No both set HasRatedUs, so the prompt never returns. RateUsLATER leaves the flag
        // unset, so the prompt can reappear at the next qualifying level.
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
        Application.OpenURL("market://details?id=com.example.app");
    }

    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
    }

    void RateUsLATER()
    {
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
    }

    /// <summary>
    /// Holds the attack animation state for one second.
    /// </summary>
    IEnumerator attackCoroutine()
    {
        OnAttackStart();
        yield return new WaitForSeconds(1);
        OnAttackEnd();
    }
    public void OnAttackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();        
    }
    public void OnAttackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
       // After the bool is cleared, AttackVal is also reset to 0.
       playerAnim.SetFloat("AttackVal", 0);
    }
    void UpdateAttackStateMachine()
    {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);
    }

    public void animatemode()
    {
        
        ModeObj.SetActive(true);
    }

    public void OnLeaderboardPressed()
    {
        PlayServicesManager.ShowLeaderboard();
      
    }

    public void CloseUnlockScreen()
    {
        UnLockLevelScreen.SetActive(false);
    }

    #region Enums

	public enum LevelType
    {
        SERIAL,
        RANDOM,
        SPECIAL

    }

	/// <summary>
	/// Views handled by OnBackButtonPressed: START quits the app, STORE returns to START, LEVELS
	/// returns to MODES, and MODES returns to START.
	/// </summary>
	public enum View
    {
        START,
        STORE,
        LEVELS,
        MODES
    }
		#endregion
}
