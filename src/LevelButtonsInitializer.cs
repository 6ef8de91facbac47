using UnityEngine;

/// <summary>
/// The level screens' buttons: each sends OnLevelPressed with its level number. A level up to the
/// selected mode's stored level loads; a later one shows the unlock screen.
/// </summary>
public class LevelButtonsInitializer : MonoBehaviour
{
    public MainMenu menu;

    public void OnLevelPressed(int level)
    {
        Constants.Selected_Level = level;
        if (level <= StoredLevel())
        {
            menu.loadGameplayScene();
        }
        else
        {
            menu.UnLockLevelScreen.SetActive(true);
        }
    }

    static int StoredLevel()
    {
        switch (Constants.SelectedGameMode)
        {
            case Constants.GAME_MODE.FIGHTING: return PreferenceManager.GetFightingLevel();
            case Constants.GAME_MODE.ESCAPE: return PreferenceManager.getEscapeLevel();
            case Constants.GAME_MODE.RIOT: return PreferenceManager.getRiotLevel();
            default: return PreferenceManager.getLevelNumber();
        }
    }
}
