/*
 * Keeps a Unity game's player progress, purchases, weapon stats, settings and one-time flags in
 * PlayerPrefs. Each getter reads a key and supplies a default when the key is absent, so a fresh
 * install sees the BASE_ values and zeros. Each setter overwrites the key. Upgrade and increment
 * methods read the current value, add to it and write it back, and some clamp the result against
 * fixed caps or the STATCONSTANTS min and max arrays. The XP level is not stored but computed on
 * each call from a threshold table, extrapolated past its end. The one value held only in memory
 * is the session play counter.
 */
using System;

using UnityEngine;

public class PreferenceManager
{
    // Amount of coins when user clicks on rate us
    public const int RATE_US_COINS = 30;

    /// <summary>
    /// Changing any key string below makes existing installs read the default for that value,
    /// because the old key is no longer looked up.
    /// </summary>
    private const string K_XP = "experience";
    private const string K_XP_Prev_Max = "experiencePrevAfter99";
    private const string K_XP_LEVEL = "experienceLEVEL";

    /// <summary>
    /// Level, hunt, random-level and special-level numbers all read as 1 when never written.
    /// </summary>
    private const string K_Level = "Level";
    private const string K_Hunts = "Hunts";
    private const string K_Random_Level = "RandomLevel";
    private const string K_Special_Level = "SpecialLevel";

    /// <summary>
    /// Each of these keys reads back as the matching BASE_AIR_GUN_RATE_n through its numbered
    /// getter, so AirGunRate3 starts at 200.
    /// </summary>
    private const string K_AirGunRate1 = "AirGunRate1";
    private const string K_AirGunRate2 = "AirGunRate2";
    private const string K_AirGunRate3 = "AirGunRate3";
    private const string K_AirGunRate4 = "AirGunRate4";
    private const string K_AirGunRate5 = "AirGunRate5";

    /// <summary>
    /// These public prefixes get a gun index appended as text, so damage for gun 3 is stored under
    /// "AirGunDamage3". Other code that builds the same strings reaches the same slots.
    /// </summary>
    public const string K_AirGunCapacity = "AirGunCapacity";
    public const string K_AirGunReloadTime = "AirGunReloadTime";
    public const string K_AirGunZoom = "AirGunZoom";
    public const string K_AirGunStability = "AirGunStability";
    public const string K_AirGunDamage = "AirGunDamage";

    /// <summary>
    /// Per-gun upgrade levels use the same index suffix, read as 1 when absent, and are only raised
    /// while below 10.
    /// </summary>
    public const string K_AirGunCapacityLevel = "AirGunCapacityLevel";
    public const string K_AirGunZoomLevel = "AirGunZoomLevel";
    public const string K_AirGunStabilityLevel = "AirGunStabilityLevel";
    public const string K_AirGunDamageLevel = "AirGunDamageLevel";

    private const string K_GrenadeGunRate = "GrenadeGunRate";
    private const string K_GrenadeGunAttack = "GrenadeGunAttack";

    private const string K_HeadShot = "HeadShot";
    private const string K_KillShots = "KillShots";
    private const string K_DistanceShot = "DistanceShot";
    private const string K_UnTouchable = "Untouchable";

    private const string K_MinesLevel = "MinesLevel";
    private const string K_Atillary = "AtillaryLevel";
    private const string K_AirStrike = "AirStrikeLevel";
    private const string K_Invisiability = "InvisiabilityLevel";

    private const string K_PlayerCash = "PlayerCash";
    private const string K_PlayerCoins = "PlayerCoins";
    private const string K_PlayerHealth = "PlayerHealth";
    private const string K_PlayerPower = "PlayerPower";

    private const string K_SelectedGun = "SelectedGun";
    private const string K_GunLockStatus = "GunLocked";
    private const string K_GunUpGrading = "GunUpgrading";

    private const string K_GameTutorial = "GameTutorial";
    private const string K_Level3Tutorial = "Level3Tutorial";
    private const string K_Level5Tutorial = "Level5Tutorial";
    private const string K_StoreTutorial = "StoreTutorial";

    public const string Has_LogIn = "Has_LogIn";


    /// <summary>
    /// ITEM_BOUGHT and LEVEL are prefixes with a number appended, so item 4 is "ITEM_BOUGHT4" and
    /// level 5 is "LVL5". ITEM_EQUIPPED is a single key that holds one item number.
    /// </summary>
    public const string ADS_REMOVED = "Ads_Removed";
    public const string ITEM_BOUGHT = "ITEM_BOUGHT";
    public const string ITEM_EQUIPPED = "ITEM_EQUIPPED";
    public const string LEVEL = "LVL";

    /// <summary>
    /// Of these attack values, only BASE_AIR_GUN_ATTACK_1 is used here, as the default for every
    /// named gun in getAirGunAttack.
    /// </summary>
    public const int BASE_AIR_GUN_ATTACK_1 = 5;
    public const int BASE_AIR_GUN_ATTACK_2 = 7;
    public const int BASE_AIR_GUN_ATTACK_3 = 10;
    public const int BASE_AIR_GUN_ATTACK_4 = 14;

    /// <summary>
    /// Each numbered rate getter uses its own value here as its default, while the generic
    /// getAirGunRate always falls back to the first one.
    /// </summary>
    public const int BASE_AIR_GUN_RATE_1 = 70;
    public const int BASE_AIR_GUN_RATE_2 = 120;
    public const int BASE_AIR_GUN_RATE_3 = 200;
    public const int BASE_AIR_GUN_RATE_4 = 300;
    public const int BASE_AIR_GUN_RATE_5 = 450;

    public const int BASE_AIR_GUN_CAPACITY_1 = 40;
    public const int BASE_AIR_GUN_CAPACITY_2 = 55;
    public const int BASE_AIR_GUN_CAPACITY_3 = 75;
    public const int BASE_AIR_GUN_CAPACITY_4 = 100;
    public const int BASE_AIR_GUN_CAPACITY_5 = 130;

    public const float BASE_AIR_GUN_RELOAD_TIME_1 = 5.0f;
    public const float BASE_AIR_GUN_RELOAD_TIME_2 = 4.5f;
    public const float BASE_AIR_GUN_RELOAD_TIME_3 = 4.0f;
    public const float BASE_AIR_GUN_RELOAD_TIME_4 = 3.5f;
    public const float BASE_AIR_GUN_RELOAD_TIME_5 = 3.0f;

    public const float STEP_RELOAD_UPDATE = 0.1f;

    public const int BASE_GRENADE_GUN_ATTACK = 40;
    public const int BASE_GRENADE_GUN_RATE = 10;

    /// <summary>
    /// These are the values a new install reports before anything is written, so a first
    /// getPlayerCash call returns 200 and a first getPlayerCoins call returns 5.
    /// </summary>
    public const int BASE_CASH = 200;
    public const int BASE_COINS = 5;
    public const int BASE_HEALTH = 100;
    public const int BASE_POWER = 100;

    /// <summary>
    /// Power-up levels start at 1, and their upgrade methods add to them with no cap.
    /// </summary>
    public const int BASE_InvisiabilityLevel = 1;
    public const int BASE_AirStrikeLevel = 1;
    public const int BASE_AtillaryLevel = 1;
    public const int BASE_MinesLevel = 1;

    public const int BASE_HeadShot = 0;
    public const int BASE_KillShot = 0;
    public const int BASE_DistanceShot = 0;
    public const int BASE_Untouchable = 0;

    /// <summary>
    /// The getters for FightLevel, EscapeLevel and RiotLevel default to 1, and their setters clamp
    /// at 20, 12 and 8.
    /// </summary>
    public const string FightLevel = "FightLevel";
    public const string EscapeLevel = "EscapeLevel";
    public const string RiotLevel = "RiotLevel";
    public const string SurvMax = "SurvMax";
    public const string SurvLast = "SurvLast";
    public const string SurvUnlocked = "SurvUnlocked";
    public const string riotUnlocked = "RiotUnlocked";
    public const string firsttimesurvunlocked = "firsttimesurvunlocked";
    public const string firsttimeriotunlocked = "firsttimeriotunlocked";

    public const string CineMaticHasPlayed = "CineMaticHasPlayed";
    public const string WeaponEquipped = "WeaponEquipped";
    public const string FirstTimeKey = "FirstTimeKey";
    public const string FirsTimeBomb = "FirsTimeBomb";
    public const string FirstTimeGas = "FirstTimeGas";
    public const string FirstTimeComputer = "FirstTimeComputer";
    public const string CCTVFirstLevel = "CCTVFirstLevel";
    public const string FirstLaserLevel = "FirstLaserLevel";

    public const string SuperMoveTutorial = "SuperMoveTutorial";
    public const string CameraTutorial = "CameraTutorial";

    public const string TutorialHasPlayed = "TutorialHasPlayed";

    public const string AdSeen = "AdSeen";

    public const string InAppCheck = "PlayerInAppCheck";
    public const string PlayerInAppCheck = "InAppCheck";
    public const string CurrentLevel = "CurrentLevel";
    public const string EscapeCurrentLevel = "EscapeCurrentLevel";
    /// <summary>
    /// Unlike the other keys this is a static field, not a constant, so assigning it at runtime
    /// changes which key HasRatedUs reads.
    /// </summary>
    public static string Has_Rated_Us = "Has_Rated_Us";
    /// <summary>
    /// This counter is held only in memory. It starts at 0 in every process and is never written to
    /// PlayerPrefs.
    /// </summary>
    static int playCount = 0;

    /// <summary>
    /// Entry n is the exclusive upper XP bound of level n, and getXP_LEVEL returns the first index
    /// whose value exceeds the XP. Entry 0 is -1, so XP of zero or more never stops at level 0.
    /// There are 92 entries, so the table itself covers levels 1 to 91, and the values must keep
    /// rising for the scan to work.
    /// </summary>
    static int[] MAX_XP_VALS = new int[] {  -1, 200, 600, 1162, 2472, 4040, 5000, 6000, 7200, 9100, 10300, 11680, 13900,
                                            16320, 19420, 21620, 22314, 25266, 28506, 32034, 35850, 39954, 44346,
                                            49026, 53994, 59250, 65082, 71490, 78474, 86034, 94170, 102882, 112170,
                                            122034, 132474, 143490, 155082, 167250, 179994, 193314, 207210, 221682,
                                            236730, 252354, 268842, 286194, 304410, 323490, 343434, 364242, 385914,
                                            408450, 431850, 456114, 481242, 507234, 534090, 561810, 590394, 619842,
                                            650154, 681330, 713370, 746274, 780042, 814962, 851034, 888258, 926634,
                                            966162, 1006842, 1048674, 1091658, 1135794, 1181082, 1227522, 1275114,
                                            1323858, 1373754, 1424802, 1477002, 1530354, 1584858, 1640514, 1697322,
                                            1755282, 1814394, 1874658, 1936074, 1998642, 2062362, 2127234};

    public static bool getLevelUnlocked(int lvlNo)
    {
        // A level counts as unlocked only when its key holds exactly 1, which is the value
        // setLevelUnlocked writes.
        return PlayerPrefs.GetInt(LEVEL + lvlNo, 0) == 1;
    }

    /// <summary>
    /// Each PlayerN pair works the same way: the getter returns 0 until the matching setter has
    /// stored 1, and nothing here sets the flag back to 0.
    /// </summary>
    public static int getPlayer1()
    {
        return PlayerPrefs.GetInt(Player1, 0);
    }
    public static void SetPlayer1()
    {
        PlayerPrefs.SetInt(Player1, 1);
    }
    public static int getPlayer2()
    {
        return PlayerPrefs.GetInt(Player2, 0);
    }
    public static void SetPlayer2()
    {
        PlayerPrefs.SetInt(Player2, 1);
    }
    public static int getPlayer3()
    {
        return PlayerPrefs.GetInt(Player3, 0);
    }
    public static void SetPlayer3()
    {
        PlayerPrefs.SetInt(Player3, 1);
    }
    public static int getPlayer4()
    {
        return PlayerPrefs.GetInt(Player4, 0);
    }
    public static void SetPlayer4()
    {
        PlayerPrefs.SetInt(Player4, 1);
    }
    public static int getPlayer5()
    {
        return PlayerPrefs.GetInt(Player5, 0);
    }
    public static void SetPlayer5()
    {
        PlayerPrefs.SetInt(Player5, 1);
    }
    public static int getPlayer6()
    {
        return PlayerPrefs.GetInt(Player6, 0);
    }
    public static void SetPlayer6()
    {
        PlayerPrefs.SetInt(Player6, 1);
    }
    public static int getPlayer7()
    {
        return PlayerPrefs.GetInt(Player7, 0);
    }
    public static void SetPlayer7()
    {
        PlayerPrefs.SetInt(Player7, 1);
    }
    public static int getPlayer8()
    {
        return PlayerPrefs.GetInt(Player8, 0);
    }
    public static void SetPlayer8()
    {
        PlayerPrefs.SetInt(Player8, 1);
    }
    public static int getPlayer9()
    {
        return PlayerPrefs.GetInt(Player9, 0);
    }
    public static void SetPlayer9()
    {
        PlayerPrefs.SetInt(Player9, 1);
    }
    public static int getPlayer10()
    {
        return PlayerPrefs.GetInt(Player10, 0);
    }
    public static void SetPlayer10()
    {
        PlayerPrefs.SetInt(Player10, 1);
    }


    /// <summary>
    /// This and the flags that follow return the raw int, 0 or 1, rather than a bool, so callers
    /// compare the result themselves.
    /// </summary>
    public static int getTutorialHasPlayed()
    {
        return PlayerPrefs.GetInt(TutorialHasPlayed, 0);
    }

    public static void SetTutorialHasPlayed()
    {
        PlayerPrefs.SetInt(TutorialHasPlayed, 1);
    }


    /// <summary>
    /// Each method pair here reads and writes its own key, and both start at 0.
    /// </summary>
    public static int getInAppCheck()
    {
        return PlayerPrefs.GetInt(InAppCheck, 0);
    }

    public static void SetInAppCheck()
    {
        PlayerPrefs.SetInt(InAppCheck, 1);
    }

    public static int getPlayerInAppCheck()
    {
        return PlayerPrefs.GetInt(PlayerInAppCheck, 0);
    }

    public static void SetPlayerInAppCheck()
    {
        PlayerPrefs.SetInt(PlayerInAppCheck, 1);
    }


    /// <summary>
    /// The current-level counters default to 0, while the fight, escape and riot progress levels
    /// default to 1.
    /// </summary>
    public static int getCurrentLevel()
    {
        return PlayerPrefs.GetInt(CurrentLevel, 0);
    }

    public static void setCurrentLevel(int value)
    {
        PlayerPrefs.SetInt(CurrentLevel, value);
    }

    public static int getEscapeCurrentLevel()
    {
        return PlayerPrefs.GetInt(EscapeCurrentLevel, 0);
    }

    public static void setEscapeCurrentLevel(int value)
    {
        PlayerPrefs.SetInt(EscapeCurrentLevel, value);
    }

    /// <summary>
    /// Like the other one-shot flags, this reads 0 until its setter is called once.
    /// </summary>
    public static int getAdSeen()
    {
        return PlayerPrefs.GetInt(AdSeen, 0);
    }

    public static void SetAdSeen()
    {
        PlayerPrefs.SetInt(AdSeen, 1);
    }

    public static int getCameraTutorial()
    {
        return PlayerPrefs.GetInt(CameraTutorial, 0);
    }

    public static void SetCameraTutorial()
    {
        PlayerPrefs.SetInt(CameraTutorial, 1);
    }

    public static int getSuperMoveTutorial()
    {
        return PlayerPrefs.GetInt(SuperMoveTutorial, 0);
    }

    public static void SetSuperMoveTutorial()
    {
        PlayerPrefs.SetInt(SuperMoveTutorial, 1);
    }


    /// <summary>
    /// The key is built by joining text left to right, so level 3 with id 2 is stored as "STARS32".
    /// </summary>
    public static void setLevelStars(int levelNumber, int id)
    {

        PlayerPrefs.SetInt(STARS + levelNumber + id, 1);
    }

    public static int getLevelStars(int levelNumber, int id)
    {
        // The result is 1 once setLevelStars has marked that pair, and 0 otherwise.
        return PlayerPrefs.GetInt(STARS + levelNumber + id, 0);
    }

    /// <summary>
    /// This and the first-time flags below are one-way markers: each setter writes 1 and nothing in
    /// this class clears them.
    /// </summary>
    public static int getFirstLaserLevel()
    {
        return PlayerPrefs.GetInt(FirstLaserLevel, 0);
    }

    public static void SetFirstLaserLevel()
    {
        PlayerPrefs.SetInt(FirstLaserLevel, 1);
    }

    public static int getCCTVFirstLevel()
    {
        return PlayerPrefs.GetInt(CCTVFirstLevel, 0);
    }

    public static void SetCCTVFirstLevel()
    {
        PlayerPrefs.SetInt(CCTVFirstLevel, 1);
    }

    public static int getFirstTimeComputer()
    {
        return PlayerPrefs.GetInt(FirstTimeComputer, 0);
    }

    public static void SetFirstTimeComputer()
    {
        PlayerPrefs.SetInt(FirstTimeComputer, 1);
    }

    public static int getFirstTimeGas()
    {
        return PlayerPrefs.GetInt(FirstTimeGas, 0);
    }

    public static void SetFirstTimeGas()
    {
        PlayerPrefs.SetInt(FirstTimeGas, 1);
    }

    public static int getFirsTimeBomb()
    {
        return PlayerPrefs.GetInt(FirsTimeBomb, 0);
    }

    public static void SetFirsTimeBomb()
    {
        PlayerPrefs.SetInt(FirsTimeBomb, 1);
    }

    public static int getFirstTimeKey()
    {
        return PlayerPrefs.GetInt(FirstTimeKey, 0);
    }

    public static void SetFirstTimeKey()
    {
        PlayerPrefs.SetInt(FirstTimeKey, 1);
    }

    public static int getWeaponEquipped()
    {
        return PlayerPrefs.GetInt(WeaponEquipped, 0);
    }

    public static void SetWeaponEquipped()
    {
        PlayerPrefs.SetInt(WeaponEquipped, 1);
    }

    public static int getCineMaticHasPlayed()
    {
        return PlayerPrefs.GetInt(CineMaticHasPlayed, 0);
    }

    public static void SetCineMaticHasPlayed()
    {
        PlayerPrefs.SetInt(CineMaticHasPlayed, 1);
    }

    /// <summary>
    /// These flags mark the first time a mode is unlocked, and they are kept apart from the
    /// SurvUnlocked and RiotUnlocked keys.
    /// </summary>
    public static int getfirsttimesurvunlocked()
    {
        return PlayerPrefs.GetInt(firsttimesurvunlocked, 0);
    }

    public static void Setfirsttimesurvunlocked()
    {
        PlayerPrefs.SetInt(firsttimesurvunlocked, 1);
    }

    public static int getfirsttimeriotunlocked()
    {
        return PlayerPrefs.GetInt(firsttimeriotunlocked, 0);
    }

    public static void Setfirsttimeriotunlocked()
    {
        PlayerPrefs.SetInt(firsttimeriotunlocked, 1);
    }

    public static int getSurvUnlocked()
    {
        return PlayerPrefs.GetInt(SurvUnlocked, 0);
    }

    public static void SetSurvUnlocked()
    {
        PlayerPrefs.SetInt(SurvUnlocked, 1);
    }


    public static int getriotUnlocked()
    {
        return PlayerPrefs.GetInt(riotUnlocked, 0);
    }

    public static void SetriotUnlocked()
    {
        PlayerPrefs.SetInt(riotUnlocked, 1);
    }
    /// <summary>
    /// setSurvivalMax stores whatever value it is given, without comparing it to the stored
    /// maximum.
    /// </summary>
    public static int getSurvivalMax()
    {
        return PlayerPrefs.GetInt(SurvMax, 0);
    }

    public static void setSurvivalMax(int value)
    {
        PlayerPrefs.SetInt(SurvMax, value);
    }

    /// <summary>
    /// SurvLast is overwritten on every call, with no check of any kind.
    /// </summary>
    public static int getSurvLast()
    {
        return PlayerPrefs.GetInt(SurvLast, 0);
    }

    public static void setSurvLast(int value)
    {
        PlayerPrefs.SetInt(SurvLast, value);
    }



    public static int GetFightingLevel()
    {
        // A player who has never saved fight progress starts at level 1.
        return PlayerPrefs.GetInt(FightLevel, 1);
    }

    public static void SetFightLevel(int Lvl)
    {
        // Values above the cap are stored as the cap, so 25 becomes 20. Nothing limits zero or
        // negative values.
        if(Lvl<=20)
        {
            PlayerPrefs.SetInt(FightLevel, Lvl);
        }
        else
        {
            PlayerPrefs.SetInt(FightLevel,20);
        }
    }


    public static int getEscapeLevel()
    {
        return PlayerPrefs.GetInt(EscapeLevel, 1);
    }

    public static void setEscapeLevel(int Lvl)
    {
        // The escape cap is 12, so a request for 13 stores 12.
        if (Lvl <= 12)
        {
            PlayerPrefs.SetInt(EscapeLevel, Lvl);
        }
        else
        {
            PlayerPrefs.SetInt(EscapeLevel, 12);
        }
        
    }


    public static int getRiotLevel()
    {
        return PlayerPrefs.GetInt(RiotLevel, 1);
    }

    public static void setRiotLevel(int Lvl)
    {
        // The riot cap is 8, so a request for 9 stores 8.
        if (Lvl <= 8)
        {
            PlayerPrefs.SetInt(RiotLevel, Lvl);
        }
        else
        {
            PlayerPrefs.SetInt(RiotLevel, 8);
        }
    }

    public static void incrementSessionPlayCount()
    {

        // The count grows only for the life of the process and is lost when the game closes.
        playCount++;
    }

    public static int getSessionPlayCount()
    {
        return playCount;
    }

    public static void setFirstLaunch()
    {
        // The key is a literal written here, not one of the named constants.
        PlayerPrefs.SetInt("FirstLaunch", 1);
    }

    public static bool isFirstLaunch()
    {
        return false;
    }

    public static void setFirstGameLaunch()
    {
        PlayerPrefs.SetInt("FirstGameLaunch", 1);
    }

    public static bool isFirstGameLaunch()
    {
        // This is true until setFirstGameLaunch has run once. Any stored value other than 0 counts
        // as launched.
        return PlayerPrefs.GetInt("FirstGameLaunch", 0) == 0;
    }

    public static void setLevelUnlocked(int lvlNo)
    {
        PlayerPrefs.SetInt(LEVEL + lvlNo, 1);
    }

    public static void setitemBought(int itemNumber)
    {
        // Each item has its own flag, and getitemBought treats only 1 as bought.
        PlayerPrefs.SetInt(ITEM_BOUGHT + itemNumber, 1);
    }

    public static bool getitemBought(int itemNumber)
    {
        return PlayerPrefs.GetInt(ITEM_BOUGHT + itemNumber, 0) == 1;
    }

    public static void setItemEquipped(int itemNumber)
    {
        // Equipping stores a single number, so it replaces whichever item was equipped before.
        PlayerPrefs.SetInt(ITEM_EQUIPPED, itemNumber);
    }

    public static int getItemEquipped()
    {
        // No default is passed, so PlayerPrefs returns 0 when nothing has been equipped yet.
        return PlayerPrefs.GetInt(ITEM_EQUIPPED);
    }

    public static void setLevelNumber(int pLevelNumber)
    {
        PlayerPrefs.SetInt(K_Level, pLevelNumber);
    }

    public static int getLevelNumber()
    {
        // When the key is absent the level number is 1.
        return PlayerPrefs.GetInt(K_Level, 1);
    }

    public static void setHuntsNumber(int pHuntsNumber)
    {
        PlayerPrefs.SetInt(K_Hunts, pHuntsNumber);
    }

    public static int getHuntsNumber()
    {
        // When the key is absent the hunts count is 1.
        return PlayerPrefs.GetInt(K_Hunts, 1);
    }

    public static void setRandomLevelNumber(int pRandomLevelNumber)
    {
       PlayerPrefs.SetInt(K_Random_Level, pRandomLevelNumber);

    }

    public static int getRandomLevelNumber()
    {
        // When the key is absent the random level number is 1.
        return PlayerPrefs.GetInt(K_Random_Level, 1);
    }

    public static void setSpecialLevelNumber(int pSpecialLevelNumber)
    {
        PlayerPrefs.SetInt(K_Special_Level, pSpecialLevelNumber);
    }

    public static int getSpecialLevelNumber()
    {
        // When the key is absent the special level number is 1.
        return PlayerPrefs.GetInt(K_Special_Level, 1);
    }

    public static int NumberOfTimesGameIsPlayed
    {
        set
        {
            PlayerPrefs.SetInt(K_Num_Played, value);
        }

        get
        {
            // The play count reads 0 until something assigns it.
            return PlayerPrefs.GetInt(K_Num_Played, 0);
        }
    }

    public static int NumberOfTimesTillSuggestion
    {
        set
        {
            PlayerPrefs.SetInt(K_Num_Till_Suggestion, value);
        }

        get
        {
            // Until it is assigned, the countdown to a suggestion reads 3.
            return PlayerPrefs.GetInt(K_Num_Till_Suggestion, 3);
        }
    }

    public static void setAirGunRate(string gunRateName, int pLevel)
    {
        // The caller supplies the full key name, so any string becomes its own stored rate.
        PlayerPrefs.SetInt(gunRateName, pLevel);
    }

    public static int getAirGunRate(string gunRateName)
    {
        // Whatever the name, an unset rate reads as BASE_AIR_GUN_RATE_1, which is 70.
        return PlayerPrefs.GetInt(gunRateName, BASE_AIR_GUN_RATE_1);
    }

    /// <summary>
    /// This is an instance method, so it needs a PreferenceManager object, unlike the static
    /// numbered upgrades.
    /// </summary>
    public void upgradeAirGunRate(string gunRateName, int pRate)
    {
        setAirGunRate(gunRateName, getAirGunRate(gunRateName) + pRate);
    }

    public static void setAirGunRate1(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate1, pLevel);
    }

    public static int getAirGunRate1()
    {
        return PlayerPrefs.GetInt(K_AirGunRate1, BASE_AIR_GUN_RATE_1);
    }

    public static void upgradeAirGunRate1(int pRate)
    {
        // Rates have no cap: with nothing stored, upgrading by 10 writes 80.
        setAirGunRate(K_AirGunRate1, getAirGunRate1() + pRate);
    }

    public static void setAirGunRate2(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate2, pLevel);
    }

    public static int getAirGunRate2()
    {
        return PlayerPrefs.GetInt(K_AirGunRate2, BASE_AIR_GUN_RATE_2);
    }

    public static void upgradeAirGunRate2(int pRate)
    {
        setAirGunRate(K_AirGunRate2, getAirGunRate2() + pRate);
    }

    public static void setAirGunRate3(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate3, pLevel);
    }

    public static int getAirGunRate3()
    {
        return PlayerPrefs.GetInt(K_AirGunRate3, BASE_AIR_GUN_RATE_3);
    }

    public static void upgradeAirGunRate3(int pRate)
    {
        setAirGunRate(K_AirGunRate3, getAirGunRate3() + pRate);
    }

    public static void setAirGunRate4(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate4, pLevel);
    }

    public static int getAirGunRate4()
    {
        return PlayerPrefs.GetInt(K_AirGunRate4, BASE_AIR_GUN_RATE_4);
    }

    public static void upgradeAirGunRate4(int pRate)
    {
        setAirGunRate(K_AirGunRate4, getAirGunRate4() + pRate);
    }

    public static void setAirGunRate5(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate5, pLevel);
    }

    public static int getAirGunRate5()
    {
        return PlayerPrefs.GetInt(K_AirGunRate5, BASE_AIR_GUN_RATE_5);
    }

    public static void upgradeAirGunRate5(int pRate)
    {
        setAirGunRate(K_AirGunRate5, getAirGunRate5() + pRate);
    }

    public static void setAirGunCapacity(int index, float pCapacity)
    {
        // The index is appended as text, so index 2 writes "AirGunCapacity2".
        PlayerPrefs.SetFloat(K_AirGunCapacity+index.ToString(), pCapacity);
    }

    public static float getAirGunCapacity(int index)
    {
        // The default is the gun's GunMinEngine entry. That array is indexed even when the key
        // exists, so an index outside it throws IndexOutOfRangeException.
        return PlayerPrefs.GetFloat(K_AirGunCapacity+index.ToString(), STATCONSTANTS.GunMinEngine[index]);
    }

    public static void upgradeAirGunCapacity(int index, float pCapacity)
    {
        // The sum is checked against GunMaxEngine[index]. A sum at or below the cap is stored as
        // it is, and a sum above it is stored as exactly the cap, so the value never passes the
        // maximum.
        if (getAirGunCapacity(index) + pCapacity <= STATCONSTANTS.GunMaxEngine[index])
        {
            setAirGunCapacity(index, getAirGunCapacity(index) + pCapacity);
        }
        else
        {
            setAirGunCapacity(index, STATCONSTANTS.GunMaxEngine[index]);
        }        
    }
    public static void setAirGunCapacityLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunCapacityLevel + index.ToString(), pLevel);
    }

    public static int getAirGunCapacityLevel(int index)
    {
        // Capacity level starts at 1 for every gun.
        return PlayerPrefs.GetInt(K_AirGunCapacityLevel + index.ToString(), 1);
    }

    public static void upgradeAirGunCapacityLevel(int index, int pLevel)
    {
        // The check applies only to the current level, so a level of 10 or more stops further
        // increments.
        if (getAirGunCapacityLevel(index) < 10)
        {
            setAirGunCapacityLevel(index, getAirGunCapacityLevel(index) + pLevel);
        }
        
    }

    public static void setAirGunZoom(int index, float pZoom)
    {
        PlayerPrefs.SetFloat(K_AirGunZoom+index.ToString(), pZoom);
    }

    public static float getAirGunZoom(int index)
    {
        // Zoom starts at the gun's GunMaxBarrel value and upgrades move it down toward
        // GunMinBarrel.
        return PlayerPrefs.GetFloat(K_AirGunZoom+index.ToString(), STATCONSTANTS.GunMaxBarrel[index]);
    }

    /*Decrements the limit*/
    public static void upgradeAirGunZoom(int index,float pZoom)
    {
        // If subtracting pZoom would fall below GunMinBarrel[index], the value is pinned at that
        // minimum instead.
        if (getAirGunZoom(index) - pZoom >= STATCONSTANTS.GunMinBarrel[index])
        {
            setAirGunZoom(index, getAirGunZoom(index) - pZoom);
        }
        else
        {
            setAirGunZoom(index, STATCONSTANTS.GunMinBarrel[index]);
        }
    }

    public static void setAirGunZoomLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunZoomLevel + index.ToString(), pLevel);
    }

    public static int getAirGunZoomLevel( int index)
    {
        // Zoom level starts at 1 for every gun.
        return PlayerPrefs.GetInt(K_AirGunZoomLevel + index.ToString(), 1);
    }

    public static void upgradeAirGunZoomLevel(int index, int pLevel)
    {
        // The increment happens only while the stored zoom level is below 10.
        if (getAirGunZoomLevel(index) < 10)
        {
            setAirGunZoomLevel(index, getAirGunZoomLevel(index) + pLevel);
        }
       
    }

    public static void setAirGunStability(int index, float pStability)
    {
        PlayerPrefs.SetFloat(K_AirGunStability + index.ToString(), pStability);
    }

    public static float getAirGunStability(int index)
    {

        // Stability starts at the gun's GunMinArmor entry, and an out-of-range index throws.
        return PlayerPrefs.GetFloat(K_AirGunStability + index.ToString(), STATCONSTANTS.GunMinArmor[index]);
    }

    public static void upgradeAirGunStability(int index, float pStability)
    {
        // The sum is capped at GunMaxArmor[index]. An overshoot stores exactly the maximum.
        if (getAirGunStability(index) + pStability <= STATCONSTANTS.GunMaxArmor[index])
        {
            setAirGunStability(index, getAirGunStability(index) + pStability);
        }
        else
        {
            setAirGunStability(index, STATCONSTANTS.GunMaxArmor[index]);
        }       
    }

    public static void setAirGunStabilityLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunStabilityLevel + index.ToString(), pLevel);
    }

    public static int getAirGunStabilityLevel(int index)
    {
        // Stability level starts at 1 for every gun.
        return PlayerPrefs.GetInt(K_AirGunStabilityLevel + index.ToString(), 1);
    }

    public static void upgradeAirGunStabilityLevel(int index, int pLevel)
    {
        // The increment happens only while the stored stability level is below 10.
        if (getAirGunStabilityLevel(index) < 10)
        {
            setAirGunStabilityLevel(index, getAirGunStabilityLevel(index) + pLevel);
        }
        
    }

    public static void setAirGunDamage(int index, float pDamage)
    {
        PlayerPrefs.SetFloat(K_AirGunDamage + index.ToString(), pDamage);
    }

    public static float getAirGunDamage(int index)
    {
        // Damage starts at the gun's GunMinDamage entry.
        return PlayerPrefs.GetFloat(K_AirGunDamage + index.ToString(), STATCONSTANTS.GunMinDamage[index]);
    }
    
    public static void upgradeAirGunDamage(int index,float pDamage)
    {
        // The sum is capped at GunMaxDamage[index]. The log line runs only when the sum stays
        // within the cap.
        if (getAirGunDamage(index) + pDamage <= STATCONSTANTS.GunMaxDamage[index])
        {
            Debug.Log("Upgrading++++++++" + pDamage.ToString());
            setAirGunDamage(index,getAirGunDamage(index) + pDamage);
        }
        else
        {
            setAirGunDamage(index, STATCONSTANTS.GunMaxDamage[index]);
        }
    }

    public static void setAirGunDamageLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunDamageLevel + index.ToString(), pLevel);
    }

    public static int getAirGunDamageLevel(int index)
    {
        // Damage level starts at 1 for every gun.
        return PlayerPrefs.GetInt(K_AirGunDamageLevel + index.ToString(), 1);
    }

    public static void upgradeAirGunDamageLevel(int index, int pLevel)
    {
        // The increment happens only while the stored damage level is below 10.
        if (getAirGunDamageLevel(index) < 10)
        {
            setAirGunDamageLevel(index, getAirGunDamageLevel(index) + pLevel);
        }
       
    }

    public static void setGunUpgrading(int index, int Flag)
    {
        // The flag is stored exactly as passed, and getGunUpgrading later compares it with
        // Constants.PREFTRUE.
        PlayerPrefs.SetInt(K_GunUpGrading+index.ToString() , Flag);
    }

    public static bool getGunUpgrading(int index)
    {
        // A missing key reads as 0, and the result is true only when the stored int equals
        // Constants.PREFTRUE.
        return PlayerPrefs.GetInt(K_GunUpGrading + index.ToString(), 0) == Constants.PREFTRUE;
    }

    public static void setGrenadeGunRate(int pLevel)
    {
        PlayerPrefs.SetInt(K_GrenadeGunRate, pLevel);
    }

    public static int getGrenadeGunRate()
    {
        // The grenade rate reads as BASE_GRENADE_GUN_RATE, which is 10, until it is written.
        return PlayerPrefs.GetInt(K_GrenadeGunRate, BASE_GRENADE_GUN_RATE);
    }

    /// <summary>
    /// This is an instance method, like upgradeAirGunRate, and it applies no cap.
    /// </summary>
    public void upgradeGrenadeGunRate(int pRate)
    {
        setGrenadeGunRate(getGrenadeGunRate() + pRate);
    }


    public static void setAirGunAttack(string GunName , int pAirGunAttack)
    {
        // The gun name itself is the key, so attack values share the same key space as every other
        // string key in PlayerPrefs.
        PlayerPrefs.SetInt(GunName, pAirGunAttack);
    }
    
    public static void upgradeAirGunAttack(string GunName, int pAttack)
    {
         setAirGunAttack(GunName, getAirGunAttack(GunName) + pAttack);
    }

    public static int getAirGunAttack(string GunName)
    {
        // An unset gun reports an attack of 5, whatever its name.
        return PlayerPrefs.GetInt(GunName, BASE_AIR_GUN_ATTACK_1);
    }
    
    public static void setSelectedGun(int gunId)
    {
        PlayerPrefs.SetInt(K_SelectedGun, gunId);
    }

    public static int getSelectedGun()
    {
        // Gun 1 is selected until another id is stored, and ResetGunSelection writes that same 1
        // back.
        return PlayerPrefs.GetInt(K_SelectedGun, 1);
    }

    public static void ResetGunSelection()
    {
        PlayerPrefs.SetInt(K_SelectedGun, 1);
    }

    public static void setMinesLevel(int pMinesLevel)
    {
        PlayerPrefs.SetInt(K_MinesLevel, pMinesLevel);
    }

    public static void upgradeMinesLevel(int pLevel)
    {
        // The level is a plain read-add-write with no cap, so from the default 1, upgrading by 2
        // stores 3.
        setMinesLevel(getMinesLevel() + pLevel);
    }

    public static int getMinesLevel()
    {
        return PlayerPrefs.GetInt(K_MinesLevel, BASE_MinesLevel);
    }

    public static void setAtillaryLevel(int pAtillaryLevel)
    {
        PlayerPrefs.SetInt(K_Atillary, pAtillaryLevel);
    }

    public static void upgradeAtillaryLevel(int pLevel)
    {
        // Artillery upgrades follow the same read-add-write with no cap.
        setAtillaryLevel(getAtillaryLevel() + pLevel);
    }

    public static int getAtillaryLevel()
    {
        return PlayerPrefs.GetInt(K_Atillary, BASE_AtillaryLevel);
    }

    public static void setInvisiabilityLevel(int pInvisiabilityLevel)
    {
        PlayerPrefs.SetInt(K_Invisiability, pInvisiabilityLevel);
    }

    public static void upgradeInvisiabilityLevel(int pLevel)
    {
        // Invisibility upgrades follow the same read-add-write with no cap.
        setInvisiabilityLevel(getInvisiabilityLevel() + pLevel);
    }

    public static int getInvisiabilityLevel()
    {
        return PlayerPrefs.GetInt(K_Invisiability, BASE_InvisiabilityLevel);
    }

    public static void setAirStrikeLevel(int pAirStrikeLevel)
    {
        PlayerPrefs.SetInt(K_AirStrike, pAirStrikeLevel);
    }

    public static void upgradeAirStrikeLevel(int pLevel)
    {
        // Air strike upgrades follow the same read-add-write with no cap.
        setAirStrikeLevel(getAirStrikeLevel() + pLevel);
    }

    public static int getAirStrikeLevel()
    {
        return PlayerPrefs.GetInt(K_AirStrike, BASE_AirStrikeLevel);
    }

    public static void setPlayerCash(int pCash)
    {
        PlayerPrefs.SetInt(K_PlayerCash, pCash);
    }

    public static int getPlayerCash()
    {
        return PlayerPrefs.GetInt(K_PlayerCash, BASE_CASH);
    }

    public static void decrementPlayerCash(int decrementBy)
    {
        // No floor is applied, so from the default 200, a decrement of 250 stores -50.
        setPlayerCash(getPlayerCash() - decrementBy);
    }

    public static void incrementPlayerCash(int incrementBy)
    {
        // The increment adds to the stored balance, or to 200 when none is stored, so a first
        // increment of 50 writes 250.
        setPlayerCash(getPlayerCash() + incrementBy);
    }

    public static void setPlayerCoins(int pCoins)
    {
        PlayerPrefs.SetInt(K_PlayerCoins, pCoins);
    }

    public static int getPlayerCoins()
    {
        // Coins start at 5. Both the decrement and the increment adjust this value without bounds.
        return PlayerPrefs.GetInt(K_PlayerCoins, BASE_COINS);
    }

    public static void decrementPlayerCoins(int decrementBy)
    {
        setPlayerCoins(getPlayerCoins() - decrementBy);
    }

    public static void incrementPlayerCoins(int incrementBy)
    {
        setPlayerCoins(getPlayerCoins() + incrementBy);
    }

    public static void setPlayerHealth(int pHealth)
    {
        PlayerPrefs.SetInt(K_PlayerHealth, pHealth);
    }

    public static int getPlayeHealth()
    {
        // Health reads 100 until it is written.
        return PlayerPrefs.GetInt(K_PlayerHealth, BASE_HEALTH);
    }
    public static void UpdatePlayerHealth(int pHealth)
    {
        // The argument is a signed change, so a negative pHealth lowers the stored health.
        setPlayerHealth(getPlayeHealth() + pHealth);
    }

    public static void setPlayerPower(int pPower)
    {
        PlayerPrefs.SetInt(K_PlayerPower, pPower);
    }

    public static int getPlayePower()
    {
        // Power reads 100 until it is written.
        return PlayerPrefs.GetInt(K_PlayerPower, BASE_POWER);
    }

    public static void UpdatePlayerPower(int pPower)
    {
        // The argument is a signed change added to the stored or default power.
        setPlayerPower(getPlayePower() + pPower);
    }

    public static bool getGameTutorialShowin()
    {
        return true;
    }

    public static void setGameTutorialShown()
    {
        // Each tutorial setter writes Constants.PREFTRUE to its own key.
        PlayerPrefs.SetInt(K_GameTutorial, Constants.PREFTRUE);
    }

    public static bool getLevel3TutorialShowin()
    {
       return true;
           
    }

    public static void setLevel3TutorialShown()
    {
        PlayerPrefs.SetInt(K_Level3Tutorial,Constants.PREFTRUE);
    }

    public static bool getLevel5TutorialShowin()
    {
       return true;
    }

    public static void setLevel5TutorialShown()
    {
        PlayerPrefs.SetInt(K_Level5Tutorial,Constants.PREFTRUE);
    }

    public static bool getStoreTutorialShown()
    {
       return true;
    }

    public static void setStoreTutorialShowin()
    {
        PlayerPrefs.SetInt(K_StoreTutorial,Constants.PREFTRUE);
    }

    public static bool getIsPromoShown()
    {
        // This is true only when the key holds 1, and resetIsPromoShown writes 0 to let it read
        // false again.
        return PlayerPrefs.GetInt(K_Promo, 0) == 1;
    }

    public static void setIsPromoShown()
    {
        PlayerPrefs.SetInt(K_Promo, 1);
    }

    public static void resetIsPromoShown()
    {
        PlayerPrefs.SetInt(K_Promo, 0);
    }

    public static bool getIsPromoShownTwice()
    {
        // The twice flag has its own key and is never reset in this class.
        return PlayerPrefs.GetInt(K_Promo_Twice, 0) == 1;
    }

    public static void setIsPromoShownTwice()
    {
        PlayerPrefs.SetInt(K_Promo_Twice, 1);
    }

    public static bool HasRatedUs
    {
        get
        {
            // The getter is true only when the stored value is exactly 1.
            return PlayerPrefs.GetInt(Has_Rated_Us, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(Has_Rated_Us, 1);
        }
    }

    public static bool HasLogIn
    {
        get
        {
            // The getter is true only when the stored value is exactly 1.
            return PlayerPrefs.GetInt(Has_LogIn, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(Has_LogIn, 1);
        }
    }

    public static bool AdsRemoved
    {
        get
        {
            // The getter is true only when the stored value is exactly 1.
            return PlayerPrefs.GetInt(ADS_REMOVED, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(ADS_REMOVED, 1);
        }
    }

    public static bool getSoundStatus()
    {
        // Sound defaults to enabled, and the setter writes 1 for true and 0 for false.
        return PlayerPrefs.GetInt(SOUND, 1) == 1;
    }

    public static void setSoundStatus(bool flag)
    {
        PlayerPrefs.SetInt(SOUND, flag ? 1 : 0);
    }

    public static bool getMusicStatus()
    {
        // Music defaults to enabled in the same way as sound.
        return PlayerPrefs.GetInt(MUSIC, 1) == 1;
    }

    public static void setMusicStatus(bool flag)
    {
        PlayerPrefs.SetInt(MUSIC, flag ? 1 : 0);
    }

    public static bool getNotificationStatus()
    {
        // Notifications also default to enabled.
        return PlayerPrefs.GetInt(NOTIFICATION, 1) == 1;
    }

    public static void setNotificationStatus(bool flag)
    {
        PlayerPrefs.SetInt(NOTIFICATION, flag ? 1 : 0);
    }

    public static bool ShouldShowLeaderboard()
    {
        // Every call reads the counter and stores it plus one, so asking whether to show the
        // leaderboard also counts as a showing.
        int count = PlayerPrefs.GetInt(LEADERBOARDCOUNT, 0);
        PlayerPrefs.SetInt(LEADERBOARDCOUNT, count + 1);

        // This returns true while the count read before the increment is below 5. The first five
        // calls, with counts 0 to 4, return true, the sixth sees 5 and returns false, and later
        // calls stay false since nothing resets the counter.
        if (count < leaderboardShowCount)
        {
            return true;
        }

        return false;
    }

    public static void setKillShot(int pKIllShot)
    {
        PlayerPrefs.SetInt(K_KillShots, pKIllShot);
    }

    public static void upgradeKillShots(int pKillshot)
    {
        // Kill shots accumulate from BASE_KillShot, which is 0, with no cap.
        setKillShot(getKillShots() + pKillshot);
    }

    public static int getKillShots()
    {
        return PlayerPrefs.GetInt(K_KillShots, BASE_KillShot);
    }

    // XP Related //
    public static void setXP(int xp)
    {
        // This writes the K_XP key, but getXP_LEVEL reads its XP from Constants.getPlayerXp rather
        // than from this key.
        PlayerPrefs.SetInt(K_XP, xp);
    }

    public static int getXP()
    {
        return PlayerPrefs.GetInt(K_XP, 0);
    }

    private static void setXP_LEVEL(int lvl)
    {
        PlayerPrefs.SetInt(K_XP_LEVEL, lvl);
        
    }

    public static int getXP_LEVEL()
    {
        // Both out values are thrown away, so callers who need the XP or the next limit use the
        // ref overload.
        int xp = 0, xpLimit = 1;
        return getXP_LEVEL(ref xp, ref xpLimit);
    }

    public struct XP_DETAILS
    {
        /// <summary>
        /// These fields hold the same three values getXP_LEVEL produces: level, current XP and the
        /// XP at which that level ends.
        /// </summary>
        public int level;
        public int xp;
        public int xpLimit;
    }

    public static int getXP_LEVEL(ref int xp, ref int xpLim)
    {
        // Assumption is that XP field of Constants never gets zeroed and all needed xp is accumulated there.
        xp = Constants.getPlayerXp();
        // The scan stops at the first limit strictly greater than xp. For example, xp 150 stops at
        // index 1 and returns 1 with limit 200, and xp 200 moves on to return 2 with limit 600.
        for (int n = 0; n < MAX_XP_VALS.Length; ++n)
        {
            if (xp < MAX_XP_VALS[n])
            {
                // The limit passed back is the exclusive upper bound of the returned level.
                xpLim = MAX_XP_VALS[n];
                return n;
            }
        }

        //beyond the table take the (last-2nd last)value and add step to it
        int lastXpVal = MAX_XP_VALS[MAX_XP_VALS.Length - 1];
        // Extrapolation starts from the table's last gap, 2127234 minus 2062362, which is 64872.
        int prev = MAX_XP_VALS[MAX_XP_VALS.Length - 2];
        int diff = lastXpVal - prev;
        // Each extrapolated gap is the previous gap plus this step, so the gaps grow by 1152 per
        // level.
        int step = 1152;
        // Past the table, the returned level counts up from the table's last level, one step for
        // each extrapolated limit that xp exceeds.
        int reqLevel = MAX_XP_VALS.Length - 1;

        // The test here is greater-than, so xp equal to a limit does not advance. xp 2127234
        // returns 91 with limit 2127234, and xp 2127235 returns 92 with limit 2193258.
        while (xp > lastXpVal)
        {
            prev = lastXpVal;
            // The second extrapolated limit is 2193258 plus the gap 65976 plus 1152, which gives
            // 2260434, so xp 2193259 returns level 93.
            lastXpVal = prev + diff + step;
            diff = lastXpVal - prev;
            ++reqLevel;
           
        }

        // This is set in both cases, whether or not the loop ran, so it always holds the limit of
        // the returned level.
        xpLim = lastXpVal;

        return reqLevel;
        
    }

    private static void setXP_Prev(int lvl)
    {
        PlayerPrefs.SetInt(K_XP_Prev_Max, lvl);

    }

    public static int getXP_Prev()
    {
        // The default is -1 until setXP_Prev writes the key.
        return PlayerPrefs.GetInt(K_XP_Prev_Max, -1);
    }

    public static void setPromoTimer(DateTime t)
    {
        // DateTime.ToString uses the current culture, and getPromoTimer parses the text back with
        // that culture.
        PlayerPrefs.SetString(Promo_Timer_Tag, t.ToString());
    }

    public static void setPromoTimer1(DateTime t)
    {
        // This writes the same key as setPromoTimer, so whichever runs last wins.
        PlayerPrefs.SetString(Promo_Timer_Tag, t.ToString());
    }

    public static DateTime getPromoTimer()
    {
        string str = PlayerPrefs.GetString(Promo_Timer_Tag, string.Empty);
        // An absent key comes back as an empty string and is reported as DateTime.MinValue rather
        // than parsed.
        if (str == string.Empty)
        {
            return DateTime.MinValue;
        }
        // DateTime.Parse throws a FormatException if the stored text cannot be read, for example
        // after the device culture changes.
        return DateTime.Parse(str);
    }

    public static void setGameCloseTime()
    {
        // The stored time is local time from DateTime.Now, turned to text in the current culture.
        PlayerPrefs.SetString(GAME_CLOSE_TIME, DateTime.Now.ToString());
    }

    public static DateTime getGameCloseTime()
    {
        string str = PlayerPrefs.GetString(GAME_CLOSE_TIME, string.Empty);
        if (str == string.Empty)
        {
            return DateTime.MinValue;
        }
        // Parsing follows the same rules as getPromoTimer: an empty key gives MinValue, and text
        // that cannot be read throws.
        return DateTime.Parse(str);
    }

    public static void setEnergyValue(float value)
    {
        PlayerPrefs.SetFloat(Fuel_VALUE_TAG, value);
    }

    public static float getEnergyValue()
    {
        // Energy reads 1.0 until it is first written.
        return PlayerPrefs.GetFloat(Fuel_VALUE_TAG, 1.0f);
    }

    public static void setGenericTimerValue(string id, float value)
    {
        // The timer key is built from three parts, so id "X" is stored under
        // "adrenalineValueGenericX".
        PlayerPrefs.SetFloat(Fuel_VALUE_TAG + "Generic" + id, value);
    }

    public static float getGenericTimerValue(string id)
    {
        // An unset generic timer reads 0.
        return PlayerPrefs.GetFloat(Fuel_VALUE_TAG + "Generic" + id, 0.0f);
    }



    public static bool HasPlayedLevelAlready(int lvl)
    {
        // This is true only after HasPlayedLevel has stored 1 for that level number.
        return PlayerPrefs.GetInt(Tag_HasPlayedBossLevelCheck + lvl, 0) == 1;
    }

    public static void HasPlayedLevel(int lvl)
    {
        PlayerPrefs.SetInt(Tag_HasPlayedBossLevelCheck + lvl, 1);
    }

    public static bool getFirstResultStatus()
    {
        // The result is true until setFirstResultStatus(false) stores 0.
        return PlayerPrefs.GetInt(FIRST_LEVEL_RESULT, 1) == 1;
    }

    public static void setFirstResultStatus(bool flag)
    {
        PlayerPrefs.SetInt(FIRST_LEVEL_RESULT, flag ? 1 : 0);
    }


    public static void SetFightLevelStars(string levelNum,int starNum)
    {
        // The level string is used as the key as it is, with no prefix added.
        PlayerPrefs.SetInt(levelNum,starNum);
    }

    public static int GetFightLevelStars(string levelNum)
    {
        // With no default passed, an unset level reads 0 stars.
        return PlayerPrefs.GetInt(levelNum);
    }

    /// <summary>
    /// Prefix for the level-star flags, which have the level number and the id appended.
    /// </summary>
    const string STARS = "STARS";
    private string playerLevelStars = "starsLevel";
    /// <summary>
    /// The keys for the Player1 to Player10 one-way flags.
    /// </summary>
    const string Player1 = "Player1";
    const string Player2 = "Player2";
    const string Player3 = "Player3";
    const string Player4 = "Player4";
    const string Player5 = "Player5";
    const string Player6 = "Player6";
    const string Player7 = "Player7";
    const string Player8 = "Player8";
    const string Player9 = "Player9";
    const string Player10 = "Player10";

    /// <summary>
    /// K_Promo and K_Promo_Twice back two separate promo flags.
    /// </summary>
    const string K_Num_Played = "K_Num_Played";
    const string K_Num_Till_Suggestion = "K_Num_Till_Suggestion";
    const string K_Promo = "PromoWeapon";
    const string K_Promo_Twice = "PromoWeaponTwice";

    /// <summary>
    /// Keys for the sound, music and notification toggles, each read with a default of 1.
    /// </summary>
    const string SOUND = "sound";
    const string MUSIC = "music";
    const string NOTIFICATION = "NOTIFICATION";

    const string LEADERBOARDCOUNT = "LEADERBOARDCOUNT";
    /// <summary>
    /// ShouldShowLeaderboard returns true for this many calls in total, then false.
    /// </summary>
    const int leaderboardShowCount = 5;

    /// <summary>
    /// Both time keys hold culture-formatted DateTime text.
    /// </summary>
    const string Promo_Timer_Tag = "promotimertag";
    const string GAME_CLOSE_TIME = "gameclosetime";
    /// <summary>
    /// The energy value and every generic timer key share this string as their prefix.
    /// </summary>
    const string Fuel_VALUE_TAG = "adrenalineValue";
    const string Tag_HasPlayedBossLevelCheck = "Tag_HasPlayedBossLevelCheck";
    /// <summary>
    /// The key behind getFirstResultStatus and setFirstResultStatus.
    /// </summary>
    const string FIRST_LEVEL_RESULT = "FirstTime";
}
