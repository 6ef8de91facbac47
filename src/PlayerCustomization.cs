/*
 * Runs a character selection screen: it slides a row of characters between ten positions, swaps
 * the player material's texture to the chosen skin, and unlocks locked skins through a rewarded
 * video. The index and textureIndex fields move together under ForwardButton and BackButton, a
 * coroutine copies textureIndex into selectedIndex every frame, and characterButton applies the
 * choice and hands control to the main menu. Unlock state lives in PlayerPrefs through
 * PreferenceManager, and the static capBool tells checkPlayerCap whether the cap may still be
 * shown.
 */
using UnityEngine;
using System.Collections;

public class PlayerCustomization : MonoBehaviour
{
    public AnimateTweenUsingPositionArray Customization;
    public GameObject Player;
    public GameObject MainMenuEffect;
    public GameObject PlayButton;
    public GameObject topBar;
    public GameObject PlayerPosition;
    public GameObject PlayerParent;   
    public Vector3[] pos;
    /// <summary>
    /// Set by GoBackPressed or enablePlayerCheck so the next OnCustomization re-shows PlayerParent,
    /// which the back path hid.
    /// </summary>
    private bool playerCheck = false;
    public Texture[] textureArray;
    public Material MainPlayerMaterial;
    /// <summary>
    /// Kept equal to index by every Start, ForwardButton and BackButton step, so both stay in 0..9.
    /// </summary>
    int textureIndex = 0;
    public GameObject PlayerCap;
    public GameObject inAppBtn;
    public GameObject AddBtn;
    public AnimateTweenUsingPositionArray adNotAvailable;
    public GameObject SelectButton;
    public GameObject StartNowButton;
    int selectedIndex = 0;
	/// <summary>
	/// Set after any rewarded unlock, and from then on the arrow buttons re-show AddBtn before
	/// checking the new slot.
	/// </summary>
	bool AdbuttonCheck = false;
	public GameObject backGround;
	int index = 0 ;
	/// <summary>
	/// Static, so every instance shares it; any unlock of players 2 to 10 clears it, and nothing
	/// shown sets it back.
	/// </summary>
	public static bool capBool = true;
    // Use this for initialization
    void Start()
    {
        textureIndex = 0;
        if (PreferenceManager.getPlayerInAppCheck() == 1)
        {
            inAppBtn.SetActive(false);
        }
        PreferenceManager.SetPlayer1();
        AddBtn.SetActive(false);
        StartCoroutine(UpdateDelay());
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Waits one frame first, then loops forever, syncing selectedIndex each frame until the
    /// component stops its coroutines or is destroyed.
    /// </summary>
    IEnumerator UpdateDelay()
    {
        yield return new WaitForEndOfFrame();
        while (true)
        {
            yield return new WaitForEndOfFrame();
            selectedIndex = textureIndex;
        }
    }

    /// <summary>
    /// Maps the zero-based slot to a one-based key: slot 0 reads "Player1" and slot 9 reads
    /// "Player10". GetInt returns 0 for a key never saved, so that slot counts as locked.
    /// </summary>
    public int ReturnPrefValue(int PlayerNumber)
    {
        return PlayerPrefs.GetInt("Player" + (PlayerNumber + 1).ToString());
    }

    public void OnCustomization()
    {
        GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayerCustomization:Start");
		backGround.SetActive (true);
        NORRELIATapdaqHandler.Instance.CloseMenuAd();
        PlayButton.SetActive(false);
        topBar.SetActive(false);
        MainMenuEffect.SetActive(false);
        Player.SetActive(true);
        if (playerCheck == true)
        {
            PlayerParent.SetActive(true);
            playerCheck = false;
        }
        // Position 0 of the tween is the open screen, and position 1 (used by the closing methods)
        // is the hidden one.
        Customization.MoveToPostion(0, false);
    }

    public void OnCustomizationDown()
    {
        Customization.MoveToPostion(1,false);
        topBar.SetActive(true);
        PlayerParent.SetActive(false);
		backGround.SetActive (false);
        MainMenuEffect.SetActive(true);
    }

    public void GoBackPressed()
    {
        GAManager.Instance.LogDesignEvent("PlayerCustomization:Back");
        playerCheck = true;
        Customization.MoveToPostion(1,false);
        PlayButton.SetActive(true);
        topBar.SetActive(true);
		PlayerParent.SetActive (false);
		backGround.SetActive (false);
        MainMenuEffect.SetActive(true);
    }

    public void ShowAdButton()
    {
        GAManager.Instance.LogDesignEvent("PlayerCustomization:ShowAd");
        // With no ad loaded, the notice slides in and Invoke calls ResetAdNotAvailable by name one
        // second later, so renaming that method breaks the hide.
        if (TapdaqManager.IsRewardedAdLoaded)
        {
            GAManager.Instance.LogDesignEvent("PlayerCustomization:ShowAd:Displayed");
            TapdaqManager.Instance.ShowRewardedVideo(playerUnlock);
        }
        else
        {
            GAManager.Instance.LogDesignEvent("PlayerCustomization:ShowAd:NoInventory");
            adNotAvailable.gameObject.SetActive(true);
            adNotAvailable.MoveToPostion(0, false);
            Invoke("ResetAdNotAvailable", 1.0f);
        }
    }

    /// <summary>
    /// Rewarded-video callback: it unlocks the skin currently in view, then starts loading the next
    /// rewarded ad.
    /// </summary>
    void playerUnlock (Tapdaq.TDVideoReward video)
    {
        GAManager.Instance.LogDesignEvent("PlayerCustomization:UnlockPlayer:" + textureIndex);
        TapdaqManager.Instance.LoadAd(AdTypes.Rewarded);
		// Slot 0 only re-saves player 1 and leaves SelectButton and capBool as they are; slots 1
		// to 9 also show SelectButton and clear capBool. A textureIndex outside 0..9 matches no
		// branch and only updates the two fields below.
		if (textureIndex == 0) {
			PreferenceManager.SetPlayer1 ();
			AddBtn.SetActive (false);
            StartNowButton.SetActive(true);
		}

		if (textureIndex == 1) {
			PreferenceManager.SetPlayer2 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }

		if (textureIndex == 2) {
			PreferenceManager.SetPlayer3 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }

		if (textureIndex == 3) {
			PreferenceManager.SetPlayer4 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }

		if (textureIndex == 4) {
			PreferenceManager.SetPlayer5 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }

		if (textureIndex == 5) {
			PreferenceManager.SetPlayer6 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }

		if (textureIndex == 6) {
			PreferenceManager.SetPlayer7 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }

		if (textureIndex == 7) {
			PreferenceManager.SetPlayer8 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }

		if (textureIndex == 8) {
			PreferenceManager.SetPlayer9 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }

		if (textureIndex == 9) {
			PreferenceManager.SetPlayer10 ();
			AddBtn.SetActive (false);
			SelectButton.SetActive (true);
            StartNowButton.SetActive(true);
            capBool = false;
        }
		AdbuttonCheck = true;
        // Written here as well as in the coroutine, so a selection made right after the reward
        // uses the unlocked slot.
        selectedIndex = textureIndex;
    }

    public void ResetAdNotAvailable()
    {
        adNotAvailable.gameObject.SetActive(false);
        // Only the y coordinate is reset, to -99, so the notice starts from the same height the
        // next time it slides in.
        Vector3 pos = adNotAvailable.gameObject.transform.localPosition;
        pos.y = -99f;
        adNotAvailable.transform.localPosition = pos;
    }

    public void characterButton()
    {
        // When the in-app check is 1, the skin comes from index and the screen is not closed;
        // otherwise the skin comes from selectedIndex and the screen closes first. Either way, the
        // main menu's play handler runs next.
        if (PreferenceManager.getPlayerInAppCheck() == 1)
        {
			MainPlayerMaterial.mainTexture = textureArray[index];
        } else
        {
            GAManager.Instance.LogDesignEvent("PlayerCustomization:CharacterSelect:" + selectedIndex);
            MainPlayerMaterial.mainTexture = textureArray[ selectedIndex ];
            topBar.SetActive(true);
            PlayerParent.SetActive(false);
            Customization.MoveToPostion(1, false);
        }
        FindObjectOfType<MainMenu>().OnPlayButtonPressed();

    }

    public void checkPlayerCap()
    {
        // Example: player 1 saved as 1, with player 3 unlocked by an ad earlier, leaves capBool
        // false, so the cap is hidden.
        if (PreferenceManager.getPlayer1() == 1 && capBool == true)
        {
            PlayerCap.SetActive(true);
        }
        else
        {
            PlayerCap.SetActive(false);
        }
    }
    public void ForwardButton()
    {
		if (AdbuttonCheck) {
			AddBtn.SetActive (true);
		}	

		// The cap of 9 keeps pos and textureArray reads in range, so both arrays need at least ten
		// entries.
		if (index >= 9) {
			return;
		}
		index++;
        textureIndex++;
		// Example: from index 3 the row tweens for one second to pos[4], and the next line checks
		// key "Player5".
		LeanTween.moveLocal (PlayerParent, pos [index], 1f);
		 
		// An unlocked slot offers Select; a locked one offers the ad button instead.
		if (ReturnPrefValue (index) == 1) {
			SelectButton.SetActive (true);
			AddBtn.SetActive (false);
		} else {
			SelectButton.SetActive (false);
			AddBtn.SetActive (true);
		}
    }
    public void BackButton()
    {
		if (AdbuttonCheck) {
			AddBtn.SetActive (true);
		}
		// At the left end this returns early, so an AddBtn shown just above for an earlier unlock
		// stays visible.
		if (index <= 0) {
			return;
		}
		index--;
        textureIndex--;
		LeanTween.moveLocal (PlayerParent, pos [index], 1f);
		if (ReturnPrefValue (index) == 1) {
			SelectButton.SetActive (true);
			AddBtn.SetActive (false);
		} else {
			SelectButton.SetActive (false);
			AddBtn.SetActive (true);
		}
    }

    public void disableInAppButton()
    {
        // With the ad button hidden and Select shown, the player can pick the skin in view without
        // watching an ad.
        inAppBtn.SetActive(false);
        AddBtn.SetActive(false);
        SelectButton.SetActive(true);
    }
    public void enablePlayerCheck()
    {
        playerCheck = true;
    }
}
