using UnityEngine;
public class ModeSelection : MonoBehaviour {
	
	// Reference to tween objects used to move the screens in and out.
	public MainMenu menu;
	public AnimateTweenUsingPositionArray LevelScreen;
	public AnimateTweenUsingPositionArray RiotLevelScreen;
	public AnimateTweenUsingPositionArray ModeScreen;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnSurvivalPressed() {
		Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL;
		// Survival has no level screen, so the level is fixed at 1 before gameplay loads.
		Constants.Selected_Level = 1;
		menu.loadGameplayScene();
	}
	
	public void OnFightPressed() {
		Constants.SelectedGameMode = Constants.GAME_MODE.FIGHTING;

		// Fighting caps at 20 levels, while escape and riot cap at 12.
		if (PreferenceManager.GetFightingLevel() > 20)
		{
			// clamp the stored level to the highest available level
			PreferenceManager.SetFightLevel(20);
		}

		// The mode screen leaves at once; the level screen enters after a half-second delay.
		ModeScreen.MoveToPostion(1, false, 0);
		// Fighting reuses the riot level screen.
		RiotLevelScreen.MoveToPostion(0, false, .5f);
		menu.currentView = MainMenu.View.LEVELS;
		
		GAManager.Instance.LogDesignEvent("ModeSelection:FightClicked");
	}
	
	public void OnEscapePressed() {

		Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;

		if (PreferenceManager.getEscapeLevel() > 12)
		{	
			// clamp the stored level to the highest available level
			PreferenceManager.setEscapeLevel(12);
		}

		ModeScreen.MoveToPostion(1, false, 0);
		LevelScreen.MoveToPostion(0, false, .5f);
		menu.currentView = MainMenu.View.LEVELS;
		
		GAManager.Instance.LogDesignEvent("ModeSelection:EscapeClicked");
	}
	
	public void OnRiotPressed() {
		if (PreferenceManager.getRiotLevel() > 12)
		{
			// clamp the stored level to the highest available level
			PreferenceManager.setRiotLevel(12);
		}

		Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;

		ModeScreen.MoveToPostion(1, false, 0);
		RiotLevelScreen.MoveToPostion(0, false, .5f);
        menu.currentView = MainMenu.View.LEVELS;
	}
}
