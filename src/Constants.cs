using UnityEngine;

/// <summary>
/// Game-wide values shared between the menu and the gameplay scenes.
/// </summary>
public class Constants
{
    // The int PlayerPrefs stores for true.
    public const int PREFTRUE = 1;

    public const string INAPP_CURRENCY = "USD";

    // PlayerPrefs key of the selected gun's rate.
    public static string currentSelectedGunRate = "AirGunRate1";

    // The player's accumulated XP.
    public static int getPlayerXp()
    {
        return PreferenceManager.getXP();
    }
}
