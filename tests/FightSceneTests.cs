/*
 * Plays the fighting scene at a chosen level, with level loads recorded instead of performed, and
 * checks the endings: three guard kills complete level 3, the player's death fails it, and a dead
 * guard neither moves nor deals damage.
 */
using JalriTec;
using UnityEngine;
using Xunit;

public class FightSceneTests : SceneTest
{
    HudScript hud;
    string loaded;

    void Fight(int level)
    {
        Constants.SelectedGameMode = Constants.GAME_MODE.FIGHTING;
        Scenes.DevLevel = level;
        Host.LevelLoader = s => loaded = s;
        Host.Load(Scenes.FightingGameMode);
        Host.Step();
        hud = Object.FindObjectOfType<HudScript>();
    }

    static void Kill(string guard) { GameObject.Find(guard).GetComponent<NPCScript>().EnemyHitWithKnife(); }

    [Fact]
    public void TheMissionsKillsCompleteTheLevelStopTheClockAndStoreTheNextLevel()
    {
        Fight(3);
        Kill("Guard1");
        Kill("Guard2");
        Host.Run(1);
        Assert.False(hud.levelCompleteScreen.activeSelf);
        Kill("Guard3");
        Host.Step();
        // The timer text is read one step after the last kill; two seconds later it must not have
        // changed.
        string time = hud.timerText.text;
        Host.Run(2);
        Assert.True(hud.levelCompleteScreen.activeSelf);
        Assert.Equal(time, hud.timerText.text);
        Assert.Equal(4, PreferenceManager.GetFightingLevel());

        hud.SendMessage("OnNextPressed");
        Host.Step();
        Assert.True(Constants.OnNextPressed);
        // Next sets the flag and asks the recording loader for the menu scene.
        Assert.Equal("menu", loaded);
    }

    [Fact]
    public void ThePlayersDeathFailsTheLevel()
    {
        Fight(3);
        Object.FindObjectOfType<PlayerControl>().GetComponent<Stats>().health = 10;
        // With 10 health left, one hit from Guard1 is enough to show the game-over screen.
        GameObject.Find("Guard1").SendMessage("AttackHit");
        Assert.True(hud.gameOverScreen.activeSelf);
    }

    [Fact]
    public void ADeadGuardNeitherMovesNorHits()
    {
        Fight(3);
        Stats player = Object.FindObjectOfType<PlayerControl>().GetComponent<Stats>();
        GameObject guard = GameObject.Find("Guard3");
        Kill("Guard3");
        Host.Step();
        Vector3 fell = guard.transform.position;
        Host.Run(1);
        guard.SendMessage("AttackHit");
        Assert.Equal(fell, guard.transform.position);
        Assert.Equal(100, player.health);
    }
}
