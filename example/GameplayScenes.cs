// The gameplay scenes as their Unity scenes hold them: HUD, spawn manager with its prefabs, hint
// markers, checkpoint, arrow, player and camera; the level definitions registered under their
// Resources paths. Art and prefabs are blank placeholders.
using System.Collections.Generic;
using JalriTec;
using UnityEngine;

static partial class Scenes
{
    // The spawn manager's dev-mode level as its inspector sets it (0: off): the example's second argument.
    public static int DevLevel;

    // The fight scene holds its guards; they come at the player.
    public static void FightingGameMode()
    {
        // Gameplay builds the whole scene first, and enemyPrefabs[0] is the guard prefab from
        // GuardPrefab.
        Gameplay();
        GameObject prefab = GameObject.Find("SpawnManager").GetComponent<StickManSpawnManager>().enemyPrefabs[0];
        // The values form x, z pairs for the three guards: Guard1 at (4, 1), Guard2 at (5, 3) and
        // Guard3 at (-8, -8), each turned -90 in yaw.
        float[] places = { 4, 1, 5, 3, -8, -8 };
        for (int i = 0; i < 3; i++)
        {
            GameObject guard = Object.Instantiate(prefab, new Vector3(places[2 * i], 0, places[2 * i + 1]), Quaternion.Euler(0, -90, 0));
            guard.name = "Guard" + (i + 1);
            guard.GetComponent<HealthController>().health = 30;
            guard.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 15;
            // The prefab keeps its AIController disabled, so only these placed guards get AI
            // turned on.
            guard.GetComponent<AIController>().enabled = true;
        }
        FootstepsAudio ground = Make("Ground").AddComponent<FootstepsAudio>();
        ground.FootstepClips = new[] { Clip("Step") };
        // The player's single footstep entry uses the ground's own type, so the two match.
        GameObject.Find("Player").AddComponent<FootstepsAudioUser>().footstepsClips = new[] { new FootstepsStruct { type = ground.type } };
        // From here on, PrintChanges runs each frame and reports changes in the fight.
        Host.EachFrame(PrintChanges);
    }
    /// <summary>
    /// Puzzles looks up objects that Gameplay creates, so the order of these two calls matters.
    /// </summary>
    public static void OfficeEnvironment() { Gameplay(); Puzzles(); }

    static void Gameplay()
    {
        // Level definitions are registered before the spawn manager exists.
        LevelDefinitions();
        GameObject hud = Make("HUD");
        HudScript h = hud.AddComponent<HudScript>();
        h.bat = Make("Bat", hud.transform);
        // The bat starts hidden and the kick shown. Both end screens are built with their text but
        // start hidden.
        h.bat.SetActive(false);
        h.kick = Make("Kick", hud.transform);
        h.missionText = Make("MissionText", hud.transform).AddComponent<TextMesh>();
        h.timerText = Make("Timer", hud.transform).AddComponent<TextMesh>();
        h.gameOverScreen = Make("LevelFailed", hud.transform);
        h.gameOverScreen.AddComponent<TextMesh>().text = "LEVEL FAILED";
        h.gameOverScreen.SetActive(false);
        h.levelCompleteScreen = Make("LevelComplete", hud.transform);
        h.levelCompleteScreen.AddComponent<TextMesh>().text = "LEVEL COMPLETE";
        h.levelCompleteScreen.SetActive(false);

        GameObject position = Make("PlayerPosition");
        position.tag = Constants.TAG_PLAYER_POSITION;
        PlayerControl player = PlayerRig();
        // worldPositionStays false keeps the player's local values, so the player moves with the
        // PlayerPosition marker.
        player.transform.SetParent(position.transform, false);
        // The player gets a NavMeshAgent, but it starts disabled.
        player.gameObject.AddComponent<NavMeshAgent>().enabled = false;
        // These HUD links use objects PlayerRig just made, so they must follow it.
        h.special = player.SuperButton.gameObject;
        h.Gernade = player.gernadeButton.gameObject;
        h.FiringJoystick = player.firingJoystick.gameObject;

        var spawn = Make("SpawnManager").AddComponent<StickManSpawnManager>();
        // Any DevLevel above 0 turns on dev mode and selects that level; 0 or below leaves dev
        // mode off. For example, DevLevel 3 gives dev mode at level 3.
        spawn.isDevMode = DevLevel > 0;
        spawn.selectedLevel = DevLevel;
        spawn.HUDscript = h;
        spawn.enemyPrefabs = new[] { GuardPrefab() };
        spawn.escapeCheckPoint = Make("EscapeCheckPoint");
        spawn.guidingArrow = Make("GuidingArrow");
        // Three scene hints are made, Hint0 to Hint2, each with a light child.
        spawn.PopUpDes = new HintDesc[3];
        for (int i = 0; i < 3; i++)
        {
            spawn.PopUpDes[i] = Make("Hint" + i).AddComponent<HintDesc>();
            Make("HintLight" + i, spawn.PopUpDes[i].transform).AddComponent<Light>();
        }
        // Hammer and Wrench are tagged before becoming prefabs, so copies made from them keep the
        // tool tags.
        spawn.Hammer = Host.MakePrefab(Tagged("Hammer", Constants.TANK3D_TAG_HAMMER, 0, 0));
        spawn.Wrench = Host.MakePrefab(Tagged("Wrench", Constants.TANK3D_TAG_Wrench, 0, 0));
        spawn.File = Host.MakePrefab(Make("File"));
        spawn.GameComp = Host.MakePrefab(Make("GameComplete"));
        spawn.KeyPrefab = Host.MakePrefab(Make("Key"));
        spawn.MainSwitch = Host.MakePrefab(Make("MainSwitch"));
        spawn.TelePort = Host.MakePrefab(Make("TelePort"));
        spawn.FireStuff = new[] { Host.MakePrefab(Make("FireExtinguisher")), Host.MakePrefab(Make("GasCylinder")) };
    }

    static GameObject GuardPrefab()
    {
        GameObject guard = Make("Guard");
        guard.tag = "NPC";
        guard.AddComponent<CapsuleCollider>();
        guard.AddComponent<NPCScript>();
        // Stats is fetched, not added, so it must already be on the guard by this point or this
        // line throws.
        guard.GetComponent<Stats>().damage = 0;
        Ragdoll(guard);
        Voice(guard);
        guard.AddComponent<NavMeshAgent>();
        guard.AddComponent<HealthController>();
        guard.AddComponent<EnemyPetrol>();
        guard.AddComponent<AIController>().enabled = false;
        guard.AddComponent<AttackAnimationEventReciever>().weapon = Make("Baton", guard.transform).AddComponent<Weapon>();
        // The guard built here is returned as a prefab, not a live guard.
        return Host.MakePrefab(guard);
    }

    /// <summary>
    /// Sets a world position and a yaw, even under a parent, and returns the transform.
    /// </summary>
    static Transform At(string name, Transform parent, float x, float y, float z, float turn)
    {
        Transform t = Make(name, parent).transform;
        t.position = new Vector3(x, y, z);
        t.rotation = Quaternion.Euler(0, turn, 0);
        return t;
    }

    /// <summary>
    /// This collects every level definition so LevelDefinitions can turn them all into prefabs at
    /// the end. It is then cleared, so the next scene load starts empty.
    /// </summary>
    static List<GameObject> levels = new List<GameObject>();

    // A level definition: its text, seconds, kills asked (0: none), a hint per star count given, and two fire items.
    static StickManSpawnDef Def(string path, string text, float time, int kills, params int[] stars)
    {
        // The same object is both registered under its Resources path and added to levels.
        var def = Make(path).AddComponent<StickManSpawnDef>();
        levels.Add(def.gameObject);
        Resources.Register(path, def.gameObject);
        def.levelDescription = text;
        def.levelDuration = time;
        // Only a positive kill count demands kills: Lvl3 asks for 3, so mustKillEnemies is true;
        // Lvl1 passes 0, so it is false.
        def.mustKillEnemies = kills > 0;
        def.killEnemiesLimit = kills;
        def.playerPosition = At("PlayerAt", def.transform, 1, 0, 1, 90);
        // There is one hint per stars value, placed at x = 4i, y = 1, z = 6. Lvl6 passes 1, 2, 3,
        // so it gets three hints at x 0, 4 and 8.
        def.PopUpDes = new HintDesc[stars.Length];
        for (int i = 0; i < stars.Length; i++)
        {
            def.PopUpDes[i] = At("HintAt" + i, def.transform, 4 * i, 1, 6, 0).gameObject.AddComponent<HintDesc>();
            def.PopUpDes[i].StarsEarned = stars[i];
            def.PopUpDes[i].desc = "Hint " + (i + 1) + " of " + path;
            // Each hint lists index i + 1 to activate next.
            def.PopUpDes[i].NextHint_ActivateList = new[] { i + 1 };
        }
        def.FireStuff = new[] { At("FireAt0", def.transform, -3, 0, 4, 0).gameObject, At("FireAt1", def.transform, 3, 0, 4, 0).gameObject };
        // FireAt1 is set to item number 1, while FireAt0 keeps the default of FireStuff_data.
        def.FireStuff[1].AddComponent<FireStuff_data>().FireItemNumber = 1;
        def.FireStuff[0].AddComponent<FireStuff_data>();
        return def;
    }

    // An escape level: a definition with the escape checkpoint, the tools' places and its guards.
    static StickManSpawnDef Escape(int n, string text, float time, int cam, params LevelPositionData[] guards)
    {
        // Every escape level uses 0 kills and star values 1, 2, 3, so each gets three hints.
        StickManSpawnDef def = Def("LevelDetails_StickMan/Lvl" + n, text, time, 0, 1, 2, 3);
        def.isEscapeLevel = true;
        def.CameraAngle = cam;
        // The final room is one past the level number; Lvl1 gives room 2.
        def.finalDestRoomNo = n + 1;
        def.EscapeCheckPint = At("CheckpointAt", def.transform, 20, 0, 20, 0);
        def.HammerPos = At("HammerAt", def.transform, 5, 0, -2, 0);
        def.Key = At("KeyAt", def.transform, 6, 0, -2, 0);
        // Guards are made without a parent, then moved under the definition while keeping their
        // world positions.
        foreach (LevelPositionData guard in guards) guard.transform.SetParent(def.transform, true);
        def.positions = guards;
        return def;
    }

    // A guard's place: x, z, damage, health, drop type (its value is ten times it), angry or not, patrol points as x, z pairs.
    static LevelPositionData Guard(float x, float z, float damage, float health, int drop, bool angry, params float[] patrol)
    {
        var p = At("GuardAt", null, x, 0, z, 180).gameObject.AddComponent<LevelPositionData>();
        p.damage = damage;
        p.health = health;
        p.dropType = drop;
        // The drop value is ten times the drop type: type 2 gives 20.
        p.dropValue = 10 * drop;
        p.runThreshold = 6;
        // Only drop type 2 carries a key, and a damage of 20 or more means a gun. Guard(6, 10, 20,
        // ...) gets a gun, while Guard(8, 8, 10, ...) does not.
        p.have_key = drop == 2;
        p.have_gun = damage >= 20;
        p.type = angry ? LevelPositionData.PositionType.STANDINGANGRY : LevelPositionData.PositionType.STANDING;
        if (patrol.Length > 0)
        {
            // Patrol values are read as x, z pairs. Integer division drops an unpaired last value.
            // For example, 8, 8, 8, 14 gives points (8, 8) and (8, 14).
            Transform[] points = new Transform[patrol.Length / 2];
            for (int i = 0; i < points.Length; i++) points[i] = At("PatrolAt" + i, p.transform, patrol[2 * i], 0, patrol[2 * i + 1], 0);
            p.gameObject.AddComponent<PetrolPositions>().PetrolPositionsList = points;
        }
        return p;
    }

    static void LevelDefinitions()
    {
        Def("FightMode/Lvl1", "Learn to punch: knock down the sparring guard in the yard before time runs out", 90, 0, 1);
        Def("FightMode/Lvl2", "Kick your way through the laundry room and reach the exit", 90, 0, 2);
        Def("FightMode/Lvl3", "The canteen gang wants your tray: beat three of them", 120, 3, 1, 3);
        Def("FightMode/Lvl4", "Special moves unlocked: clear the gym of five inmates", 120, 5, 2);
        Def("FightMode/Lvl5", "Take the gun from the tower guard and hold the yard", 150, 4, 3);
        Def("FightMode/Lvl6", "Riot in block C: use everything you have and take down eight guards", 180, 8, 1, 2, 3);
        Escape(1, "Break out of your cell with the hammer, slip past the guards and reach the checkpoint", 120, 0,
            Guard(8, 8, 10, 50, 1, false, 8, 8, 8, 14), Guard(12, 2, 15, 80, 2, true));
        StickManSpawnDef second = Escape(2, "Cut the fence with the file, switch off the power and free the others", 150, 1,
            Guard(6, 10, 20, 100, 1, true), Guard(14, 4, 12, 60, 0, false, 14, 4, 4, 4), Guard(-4, 12, 25, 120, 2, false));
        second.File = At("FileAt", second.transform, 7, 0, 3, 0);
        second.MainSwitch = At("MainSwitchAt", second.transform, 15, 1, 15, 0);
        StickManSpawnDef last = Escape(11, "The warden's office: grab the files and reach the teleport before the alarm", 200, 1,
            Guard(10, 10, 30, 150, 2, true), Guard(-6, 6, 20, 100, 1, false, -6, 6, -6, 16));
        last.TelePort = At("TelePortAt", last.transform, 25, 0, 25, 0);
        last.GameCompleteObject = At("GameCompleteAt", last.transform, 26, 0, 25, 0);
        // Every definition becomes a prefab only after all of them are built. The second and last
        // escape levels get their extra places above first.
        foreach (GameObject level in levels) Host.MakePrefab(level);
        levels.Clear();
    }
}
