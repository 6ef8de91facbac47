/*
 * Builds level definitions and a minimal HUD scene by hand, then checks what StickManSpawnManager
 * does when the scene starts: which HUD controls a fight level shows, how the mission text,
 * player, checkpoint, hint lights and time limit are set, how an escape guard takes its values
 * from its LevelPositionData, and how Constants.ResolveTextSize wraps text.
 */
using JalriTec;
using UnityEngine;
using Xunit;

public class LevelSetupTests : SceneTest
{
    const string Text = "Escape the prison yard before the guards of the north tower notice you";
    HudScript hud;
    StickManSpawnManager spawn;
    GameObject player;

    /// <summary>
    /// Creates an object at world (x, 0, z); the position is set after parenting, so it stays a
    /// world position even under a parent.
    /// </summary>
    static GameObject Go(string name, Transform parent = null, float x = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    // A level definition: player, checkpoint, two hints (3 and 2 stars), one angry guard with a patrol.
    static StickManSpawnDef Def(string path)
    {
        var def = Go(path).AddComponent<StickManSpawnDef>();
        def.levelDescription = Text;
        def.levelDuration = 5;
        // Paths starting with "Fight" make a fight level, all others an escape level.
        def.isEscapeLevel = !path.StartsWith("Fight");
        def.playerPosition = Go("p", def.transform, 3, 4).transform;
        def.EscapeCheckPint = Go("c", def.transform, 9, 9).transform;
        def.PopUpDes = new[] { Go("h0", def.transform).AddComponent<HintDesc>(), Go("h1", def.transform).AddComponent<HintDesc>() };
        def.PopUpDes[0].StarsEarned = 3;
        def.PopUpDes[1].StarsEarned = 2;
        var place = Go("g", def.transform, 10, 0).AddComponent<LevelPositionData>();
        place.damage = 7; place.health = 40; place.dropType = 2; place.dropValue = 25;
        place.runThreshold = 3; place.have_key = true; place.have_gun = true;
        place.type = LevelPositionData.PositionType.STANDINGANGRY;
        place.gameObject.AddComponent<PetrolPositions>().PetrolPositionsList = new[] { Go("pp", place.transform, 10, 5).transform };
        def.positions = new[] { place };
        // The definition is registered in Resources under its path, FightMode/Lvl<n> or
        // LevelDetails_StickMan/Lvl<n>, matching the level number passed to Play.
        Resources.Register(path, def.gameObject);
        Host.MakePrefab(def.gameObject);
        return def;
    }

    void Play(Constants.GAME_MODE mode, int level, bool devMode = false)
    {
        Constants.SelectedGameMode = mode;
        // In dev mode Selected_Level starts at 1 while the spawn manager still gets the real
        // level; the checkpoint test shows it sets Selected_Level back to that level.
        Constants.Selected_Level = devMode ? 1 : level;
        Host.Load(() =>
        {
            hud = Go("hud").AddComponent<HudScript>();
            hud.bat = Go("bat"); hud.special = Go("special"); hud.kick = Go("kick");
            hud.Gernade = Go("grenade"); hud.FiringJoystick = Go("firing");
            hud.missionText = Go("mission").AddComponent<TextMesh>();
            hud.timerText = Go("timer").AddComponent<TextMesh>();
            hud.gameOverScreen = Go("over");
            hud.gameOverScreen.SetActive(false);
            GameObject position = Go("position");
            position.tag = Constants.TAG_PLAYER_POSITION;
            player = Go("player", position.transform);
            player.tag = Constants.TANK3D_TAG_PLAYER;
            // The player's NavMeshAgent starts off; the escape test sees it switched on after
            // setup.
            player.AddComponent<NavMeshAgent>().enabled = false;
            player.AddComponent<NPCScript>();
            GameObject cam = Go("cam");
            cam.tag = "MainCamera";
            cam.AddComponent<CameraSecondOption>().angles = new[] { Go("angle").transform };
            spawn = Go("spawn").AddComponent<StickManSpawnManager>();
            spawn.isDevMode = devMode;
            spawn.selectedLevel = level;
            spawn.HUDscript = hud;
            spawn.escapeCheckPoint = Go("check");
            spawn.guidingArrow = Go("arrow");
            spawn.PopUpDes = new[] { Go("hint0").AddComponent<HintDesc>(), Go("hint1").AddComponent<HintDesc>() };
            // Each hint gets a child Light, whose colour the spawn manager sets from the stars of
            // the definition's hints.
            foreach (HintDesc hint in spawn.PopUpDes) Go("light", hint.transform).AddComponent<Light>();
            GameObject guard = Go("guard");
            // The guard prefab deals 0 damage and has its AIController off; the escape test shows
            // the place's damage of 7 replaces that.
            guard.AddComponent<NPCScript>().stats.damage = 0;
            guard.AddComponent<NavMeshAgent>();
            guard.AddComponent<HealthController>();
            guard.AddComponent<EnemyPetrol>();
            guard.AddComponent<AIController>().enabled = false;
            guard.AddComponent<AttackAnimationEventReciever>().weapon = Go("weapon", guard.transform).AddComponent<Weapon>();
            spawn.enemyPrefabs = new[] { Host.MakePrefab(guard) };
        });
        Host.Step();
    }

    [Theory]
    [InlineData(1, false, false, false, false)]
    [InlineData(2, false, true, false, false)]
    [InlineData(3, false, true, false, false)]
    [InlineData(4, false, true, false, true)]
    [InlineData(5, true, true, false, true)]
    [InlineData(6, true, true, true, true)]
    public void FightLevelHidesTheControlsItsNumberLists(int level, bool firing, bool kick, bool grenade, bool special)
    {
        Def("FightMode/Lvl" + level);
        Play(Constants.GAME_MODE.FIGHTING, level);
        Assert.Equal(new[] { firing, kick, grenade, special },
            new[] { hud.FiringJoystick.activeSelf, hud.kick.activeSelf, hud.Gernade.activeSelf, hud.special.activeSelf });
    }

    [Fact]
    public void FightLevelShowsMissionSetsKillTargetColoursHintsAndIsLostWhenTimeRunsOut()
    {
        StickManSpawnDef def = Def("FightMode/Lvl7");
        def.mustKillEnemies = true;
        def.killEnemiesLimit = 4;
        Play(Constants.GAME_MODE.FIGHTING, 7);

        Assert.Equal(Constants.ResolveTextSize(Text, 35), hud.missionText.text);
        Assert.True(Constants.mustKillEnemies);
        Assert.Equal(4, Constants.totalEnemies);
        // Fight levels spawn no guard from the prefab, and the player is moved to the definition's
        // (3, 0, 4).
        Assert.Null(GameObject.Find("guard(Clone)"));
        Assert.Equal(new Vector3(3, 0, 4), player.transform.position);
        Assert.False(spawn.escapeCheckPoint.activeSelf || spawn.guidingArrow.activeSelf);
        Assert.Equal(Color.magenta, spawn.PopUpDes[0].GetComponentInChildren<Light>().color);
        // The three-star hint's light turns magenta and the two-star hint's green; the second hint
        // is also deactivated, hence the search that includes inactive objects.
        Assert.Equal(Color.green, spawn.PopUpDes[1].GetComponentInChildren<Light>(true).color);
        Assert.False(spawn.PopUpDes[1].gameObject.activeSelf);

        Host.Run(4.9f);
        Assert.False(hud.gameOverScreen.activeSelf);
        // levelDuration is 5: the game is not over at 4.9 seconds and is over, with time stopped,
        // by 5.1.
        Host.Run(0.2f);
        Assert.True(hud.gameOverScreen.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void EscapeGuardTakesItsPlaceValuesChasesOnceEnabledAndHitsItsTarget()
    {
        Def("LevelDetails_StickMan/Lvl2");
        Constants.mustKillEnemies = true;
        Play(Constants.GAME_MODE.ESCAPE, 2);

        GameObject guard = GameObject.Find("guard(Clone)");
        AIController ai = guard.GetComponent<AIController>();
        Assert.Equal(new Vector3(10, 0, 0), guard.transform.position);
        Assert.Equal(7f, guard.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage);
        HealthController health = guard.GetComponent<HealthController>();
        Assert.Equal(new[] { 40f, 2, 25 }, new[] { health.health, health.dropType, health.dropValue });
        Assert.True(ai.have_key && ai.have_Gun && guard.GetComponent<Animator>().GetBool("IsAngry"));
        Assert.Equal(3f, ai.runThreshold);
        Assert.Equal(Constants.TANK3D_TAG_PLAYER, ai.PrimaryTarget_Tag);
        Assert.Single(guard.GetComponent<EnemyPetrol>().points);
        // Setting up an escape level clears the mustKillEnemies flag set before Play.
        Assert.False(Constants.mustKillEnemies);
        Host.Step();
        Assert.True(player.GetComponent<NavMeshAgent>().enabled);

        Host.Run(1);
        // The guard's AI stays off until EnableEnemies is called; it then closes in over 4 seconds
        // and stops 1 to 1.6 units from the player.
        Assert.False(ai.isEnabled);
        spawn.EnableEnemies();
        Host.Run(4);
        Assert.InRange(Vector3.Distance(guard.transform.position, player.transform.position), 1f, 1.6f);
        guard.SendMessage("AttackHit");
        // The hit uses the place's damage of 7, so the player's 100 health drops to 93.
        Assert.Equal(93f, player.GetComponent<Stats>().health);
    }

    [Theory]
    [InlineData(10, true)]
    [InlineData(11, false)]
    public void EscapeCheckpointIsPlacedButHiddenAboveLevel10(int level, bool shown)
    {
        Def("LevelDetails_StickMan/Lvl" + level);
        Play(Constants.GAME_MODE.ESCAPE, level, true);
        Assert.Equal(level, Constants.Selected_Level);
        // Both levels place the checkpoint at the definition's (9, 0, 9); only level 10 and below
        // shows it.
        Assert.Equal(shown, spawn.escapeCheckPoint.activeSelf);
        Assert.Equal(new Vector3(9, 0, 9), spawn.escapeCheckPoint.transform.position);
    }

    [Fact]
    public void ResolveTextSizeBreaksAtSpacesIntoLinesOfAtMostTheWidth()
    {
        // Words are added while the line stays within 35 characters: "Escape the prison yard
        // before the" is 33, and adding " guards" would make 40, so the line breaks there.
        Assert.Equal("Escape the prison yard before the\nguards of the north tower notice\nyou", Constants.ResolveTextSize(Text, 35));
        // A line exactly as long as the width, "ab cd" at 5, still fits.
        Assert.Equal("ab cd\nef", Constants.ResolveTextSize("ab cd ef", 5));
        // A word longer than the width is not split; it takes a line of its own.
        Assert.Equal("abcdefgh\nij", Constants.ResolveTextSize("abcdefgh ij", 5));
    }
}
