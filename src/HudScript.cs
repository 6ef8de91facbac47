using JalriTec;
using UnityEngine;

/// <summary>
/// The gameplay HUD: mission text, the level's countdown, the control buttons and the
/// level-failed and level-complete screens.
/// </summary>
public class HudScript : MonoBehaviour
{
    public GameObject bat, special, kick, Gernade, FiringJoystick;
    public TextMesh missionText, timerText;
    public GameObject gameOverScreen, levelCompleteScreen;
    // Seconds left to complete the level; the level is lost when it runs out.
    public float timeToComplete;
    int kills;

    // The player's death fails the level.
    void Start()
    {
        FindObjectOfType<PlayerControl>().OnDeath = gameOver;
    }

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
    /// A guard's death counts a kill. A mission that must kill its enemies is won at its total:
    /// the countdown stops, the level-complete screen shows and the next fight level is stored.
    /// </summary>
    public void EnemyKilled()
    {
        kills++;
        if (Constants.mustKillEnemies && kills == Constants.totalEnemies)
        {
            timeToComplete = 0;
            levelCompleteScreen.SetActive(true);
            GAManager.Instance.LogDesignEvent("Fight:Mission" + Constants.Selected_Level + ":" + GAManager.Success);
            PreferenceManager.SetFightLevel(Mathf.Max(PreferenceManager.GetFightingLevel(), Constants.Selected_Level + 1));
        }
    }

    /// <summary>
    /// The level-complete screen's Next: back to the menu, which goes straight into play.
    /// </summary>
    public void OnNextPressed()
    {
        Constants.OnNextPressed = true;
        Application.LoadLevel("menu");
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
