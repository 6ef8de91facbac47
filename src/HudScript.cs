using UnityEngine;

/// <summary>
/// The gameplay HUD: mission text, the level's countdown, the control buttons and the
/// level-failed screen.
/// </summary>
public class HudScript : MonoBehaviour
{
    public GameObject bat, special, kick, Gernade, FiringJoystick;
    public TextMesh missionText, timerText;
    public GameObject gameOverScreen;
    // Seconds left to complete the level; the level is lost when it runs out.
    public float timeToComplete;

    public void setMissionDetailText(string text)
    {
        missionText.text = text;
    }

    void Update()
    {
        if (timeToComplete > 0)
        {
            timeToComplete -= Time.deltaTime;
            timerText.text = ((int)timeToComplete / 60) + ":" + ((int)timeToComplete % 60).ToString("00");
            if (timeToComplete <= 0)
            {
                gameOver();
            }
        }
    }

    public void gameOver()
    {
        gameOverScreen.SetActive(true);
        Time.timeScale = 0;
    }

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
