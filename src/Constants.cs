using System.Collections.Generic;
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
    public const string TANK3D_TAG_HAMMER = "Hammer";
    public const string TANK3D_TAG_ROD = "Rod";
    public const string TANK3D_TAG_Wrench = "Wrench";

    public enum GAME_MODE { NORMAL, SURVIVAL, FIGHTING, ESCAPE, RIOT }

    public static GAME_MODE SelectedGameMode = GAME_MODE.NORMAL;

    // The level chosen on the level screen.
    public static int Selected_Level = 1;

    // The player's XP level, read when the menu starts.
    public static int level = 1;

    // Set when the player leaves a level through Next: the menu then goes straight into play.
    public static bool OnNextPressed = false;

    public enum Android_Scene { MENU, GAMEPLAY }

    public static Android_Scene Current_Scene = Android_Scene.MENU;

    // The analytics flow that leads to the IAP screen, prefixed to its purchase events.
    public static string IAPEventFlowString = "";

    // Store price of each in-app product, by product id.
    public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();

    // Clears the mode and level chosen in the last visit, as the menu starts.
    public static void reset()
    {
        SelectedGameMode = GAME_MODE.NORMAL;
        Selected_Level = 1;
    }

    // PlayerPrefs key of the selected gun's rate.
    public static string currentSelectedGunRate = "AirGunRate1";

    // The player's accumulated XP.
    public static int getPlayerXp()
    {
        return PreferenceManager.getXP();
    }

    // Level setup: a fighting level's kill target, the escape level's final room, and flags the
    // gameplay scripts reset at each level's start.
    public static bool mustKillEnemies;
    public static int totalEnemies;
    public static int finalroom;
    public static bool ColorChangedVariable;
    public static bool InDoorCollider;
    public static int FileCutRemains;
    public static bool onBat;
    public static int SelectedCamAngle;

    public const string TAG_PLAYER_POSITION = "PlayerPosition";

    // Breaks the text into lines of at most width characters, at spaces.
    public static string ResolveTextSize(string text, int width)
    {
        string result = "", line = "";
        foreach (string word in text.Split(' '))
        {
            if (line.Length > 0 && line.Length + 1 + word.Length > width)
            {
                result += line + "\n";
                line = word;
            }
            else
            {
                line += (line.Length > 0 ? " " : "") + word;
            }
        }
        return result + line;
    }

    // Set by the knife hand's animation events when the gun arm is straight.
    public static bool isGunStraight = false;
}
