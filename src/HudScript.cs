using UnityEngine;

public class HudScript : MonoBehaviour
{
    /// <summary>
    /// The level-unlock purchase made from the gameplay HUD: as in the menu, the bought level is
    /// marked and loaded in the selected mode's scene.
    /// </summary>
    public void inAppSucess()
    {
        PreferenceManager.SetInAppCheck();
        PreferenceManager.setCurrentLevel(Constants.Selected_Level);
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        Application.LoadLevel(Constants.SelectedGameMode == Constants.GAME_MODE.FIGHTING ? "fightingGameMode" : "office environment");
    }
}
