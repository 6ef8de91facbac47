using UnityEngine;

/// <summary>
/// Game-wide values shared between the menu and the gameplay scenes.
/// </summary>
public class Constants
{
    // The int PlayerPrefs stores for true.
    public const int PREFTRUE = 1;

    public const string INAPP_CURRENCY = "USD";

    public const string TANK3D_TAG_PLAYER = "Player";

    public enum GAME_MODE { NORMAL, SURVIVAL, FIGHTING, ESCAPE, RIOT }

    public static GAME_MODE SelectedGameMode = GAME_MODE.NORMAL;

    // The level chosen on the level screen.
    public static int Selected_Level = 1;

    // PlayerPrefs key of the selected gun's rate.
    public static string currentSelectedGunRate = "AirGunRate1";

    // The player's accumulated XP.
    public static int getPlayerXp()
    {
        return PreferenceManager.getXP();
    }

    // Set by the knife hand's animation events when the gun arm is straight.
    public static bool isGunStraight = false;
}
