/*
 * Drives melee, ranged and cooldown combat on a hand-built player: Rig wires every reference
 * PlayerControl uses inside a Host.Load, Guard places NPC targets, and each test then calls
 * PlayerControl's action methods, fires animation events as messages through Send and advances
 * time with Host.Run.
 */
using System.Linq;
using JalriTec;
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest
{
    PlayerControl pc;
    Animator anim;
    Stats stats;

    /// <summary>
    /// Every helper object gets an AudioSource; SetParent with worldPositionStays false leaves it
    /// at its parent's origin, and a null parent leaves it at the scene root.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Every clip slot is filled, the arrays with one clip each, so any attack, block or grenade
    /// sound has something to play.
    /// </summary>
    static AudioManagerGAME Voice(GameObject go)
    {
        go.AddComponent<AudioSource>();
        var a = go.AddComponent<AudioManagerGAME>();
        a.attack1Sounds = a.attackHitSounds = a.attackBlockSounds = new[] { new AudioClip() };
        a.GernadePinPullSound = a.gernadeThrowSound = a.gernadeTimerSound = a.explosionSound = new AudioClip();
        return a;
    }

    /// <summary>
    /// Guards are tagged NPC and carry a collider; health defaults to 30, so the damage checks
    /// below count down from 30.
    /// </summary>
    static NPCScript Guard(float x, float z, float health = 30)
    {
        var go = new GameObject("guard") { tag = "NPC" };
        go.transform.position = new Vector3(x, 0, z);
        go.AddComponent<CapsuleCollider>();
        var npc = go.AddComponent<NPCScript>();
        npc.stats.health = health;
        Voice(go);
        return npc;
    }

    /// <summary>
    /// All player objects are built inside Host.Load; the Animator is read only after the first
    /// step, since Rig adds none itself.
    /// </summary>
    void Rig(float damage = 10)
    {
        Host.Load(() =>
        {
            Add<NPCManager>("npcs");
            var go = new GameObject("Player") { tag = "Player" };
            pc = go.AddComponent<PlayerControl>();
            stats = go.AddComponent<Stats>();
            stats.damage = damage;
            go.AddComponent<PlayerTriggers>();
            go.AddComponent<RagdollManager>().RagdollBones = new[] { go.transform };
            Voice(go);
            pc.Weapon = pc.Shield = go.transform;
            pc.attackSweepBody = Add<Rigidbody>("sweep", go.transform);
            pc.gun = new GameObject("gun");
            pc.fireController = Add<FireController>("fire", go.transform);
            pc.fireController.gunMuzzle = pc.gun;
            pc.fireController.firingSound = pc.fireController.GetComponent<AudioSource>();
            pc.fireController.gunReloadSound = new GameObject("reload").AddComponent<AudioSource>();
            pc.fireController.gunReloadSound.clip = new AudioClip();
            pc.gernadeThrow = Add<ThrowableItem>("hand", go.transform);
            pc.gernadeThrow.gernadePrefab = Host.MakePrefab(new GameObject("grenade", typeof(Rigidbody)));
            pc.checkEnemyInRange = Add<CheckEnemyInRange>("range", go.transform);
            pc.playerThrowKnife = Add<PlayerThrowKnife>("knifeHand", go.transform);
            pc.MovementJoystick = pc.firingJoystick = Add<CNAbstractController>("sticks");
            pc.healthBar = Add<tk2dUIProgressBar>("health");
            pc.superMoveFiller = Add<tk2dUIProgressBar>("super");
            pc.throwKnife = Add<tk2dUIProgressBar>("knife");
            pc.superMoveFillerGernade = Add<tk2dUIProgressBar>("grenade");
            pc.SuperButton = Add<tk2dButton>("superButton");
            pc.throwKnifeButton = Add<tk2dButton>("knifeButton");
            pc.gernadeButton = Add<tk2dButton>("grenadeButton");
            pc.mainCamera = Add<PlayerCamera>("cam").gameObject;
            pc.mainCamera.tag = "MainCamera";
            pc.mainCamera.AddComponent<Camera>();
        });
        Host.Step();
        anim = pc.GetComponent<Animator>();
    }

    /// <summary>
    /// Animation events arrive as SendMessage calls carrying an AnimationEvent, with intParameter
    /// and floatParameter set from i and f.
    /// </summary>
    void Send(string message, int i = 0, float f = 0)
    {
        pc.SendMessage(message, new AnimationEvent { intParameter = i, floatParameter = f });
    }

    [Fact]
    public void JoystickTurnsAndMovesThePlayer()
    {
        Rig();
        Input.SetAxis("Horizontal", 1);
        Host.Run(1);
        // A full right stick for one second turns the player to face +x (yaw 90) and moves it more
        // than 3.5 units along x.
        Assert.Equal(90f, pc.transform.eulerAngles.y, 1);
        Assert.True(pc.transform.position.x > 3.5f);
    }

    [Fact]
    public void PunchJumpsToTheGuardNearestTheMoveDirectionWithinReachAndHitsItOnce()
    {
        Guard(0, 12);                       // out of reach
        Guard(2, 1.5f);                     // outside the 45° cone
        NPCScript aside = Guard(2, 4);      // in the cone, 26.6° off
        NPCScript ahead = Guard(0.5f, 8);   // in the cone, 3.6° off: chosen
        Guard(0, 5, 0).ragdoll.startRagdoll();  // straight ahead but down
        Rig();
        pc.HitPunch();
        Host.Run(0.3f);
        Assert.True(Vector3.Distance(ahead.position, pc.position) < 1.51f);
        Send("AttackStartEvent", 1);
        Send("AttackHitEvent", 5);
        // The second hit event of the same swing must not land: the chosen guard loses one hit's
        // worth (30 to 15) and the guard aside keeps all 30.
        Send("AttackHitEvent", 5);
        Assert.Equal(15, ahead.stats.health);
        Assert.Equal(30, aside.stats.health);
    }

    [Fact]
    public void ComboGoesOnOnlyWithAPressBeforeEachSwing()
    {
        Guard(0, 3);
        Rig();
        pc.HitPunch();
        Send("AttackStartEvent", 1);
        // A press between swings keeps the combo going: after this second start event Attack1Bool
        // stays set, and a third start with no press before it clears it.
        pc.HitPunch();
        Send("AttackStartEvent", 1);
        Assert.True(anim.GetBool(HashIDs.Attack1Bool));
        Send("AttackStartEvent", 1);
        Assert.False(anim.GetBool(HashIDs.Attack1Bool));
        pc.BatAttack();
        Assert.True(anim.GetBool(HashIDs.Attack4Bool));
        Send("AttackComboEndEvent");
        Assert.False(anim.GetBool(HashIDs.Attack4Bool));
    }

    [Fact]
    public void BlockedHitsTakeNoHealthOnEitherSide()
    {
        NPCScript guard = Guard(0, 3);
        guard.m_Blocking = true;
        Rig();
        // Against a blocking guard the kick lands as a block: no health is lost and the guard's
        // audio source plays one sound.
        pc.HitKick();
        Send("AttackStartEvent", 2);
        Send("AttackWithKickHitEvent");
        Assert.Equal(30, guard.stats.health);
        Assert.Equal(1, guard.GetComponent<AudioSource>().playCount);

        pc.Block();
        bool blocked = false;
        // With the player blocking, attacked still returns true but reports blocked and leaves the
        // player at its full 100 health.
        Assert.True(((ICharacterProperties)pc).attacked(guard, 1, 10, ref blocked));
        Assert.True(blocked);
        Assert.Equal(100, stats.health);
    }

    [Fact]
    public void GuardHitsKillThePlayerIntoRagdollAndHitsKillAGuard()
    {
        NPCScript guard = Guard(0, 3);
        Rig();
        bool died = false;
        pc.OnDeath = () => died = true;
        bool blocked = false;
        for (int i = 0; i < 4; i++) pc.attacked(guard, 1, 15, ref blocked);
        Assert.Equal(0, stats.health);
        Assert.Equal(0.2f, pc.healthBar.Value, 3);
        Assert.True(died && pc.isDead);
        Assert.Equal(RagdollManager.RagdollState.Ragdolled, pc.GetComponent<RagdollManager>().state);
        // Four seconds is longer than the 3.7 seconds after which a living player is back up in
        // the next test, so a dead player stays ragdolled.
        Host.Run(4);
        Assert.Equal(RagdollManager.RagdollState.Ragdolled, pc.GetComponent<RagdollManager>().state);
        Assert.True(guard.attacked(pc, 1, 25, ref blocked) && guard.isDead);
        // A guard that is already dead takes no more hits: attacked returns false.
        Assert.False(guard.attacked(pc, 1, 0, ref blocked));
        Assert.Equal(RagdollManager.RagdollState.Ragdolled, guard.ragdollState);
    }

    [Fact]
    public void RagdolledPlayerGetsUpOnlyWhileAlive()
    {
        Rig();
        pc.startRagdoll();
        Host.Run(3.7f);
        Assert.Equal(RagdollManager.RagdollState.Animated, pc.GetComponent<RagdollManager>().state);
        Assert.False(pc.GetComponent<PlayerThirdPerson>().disableInput);
    }

    [Fact]
    public void CooldownBarsDrainAndGiveTheirButtonsBack()
    {
        NPCScript guard = Guard(0, 3);
        Rig();
        pc.SpecialAttack();
        Assert.False(guard.GetComponent<Animator>().enabled);
        Assert.False(pc.SuperButton.enabled);
        Host.Run(0.6f);
        Assert.True(guard.GetComponent<Animator>().enabled);
        Host.Run(14.4f);
        // Fifteen seconds in, the super bar reads 0.5, and the button is back by 30.1 seconds, so
        // the bar counts down over about 30 seconds.
        Assert.Equal(0.5f, pc.superMoveFiller.Value, 1);
        pc.ThrowGernade();
        Host.Step();
        Assert.Equal(0.5f, pc.superMoveFiller.Value, 1);  // each bar counts from its own start
        Assert.Equal(1f, pc.superMoveFillerGernade.Value, 1);
        Host.Run(15.1f);
        // The grenade was thrown at 15 seconds: its bar shows 1 just after the throw, its button
        // is still off 15.1 seconds later and is back, with the bar at 0, after 15 more.
        Assert.True(pc.SuperButton.enabled && !pc.gernadeButton.enabled);
        Host.Run(15);
        Assert.True(pc.SuperButton.enabled && pc.gernadeButton.enabled && pc.superMoveFillerGernade.Value == 0);

        pc.ThrowKnifeAnimation();
        Host.Run(4);
        // Four seconds into the knife cooldown the bar reads 0.6 and the button is back by 10.1
        // seconds, a cooldown of about ten seconds.
        Assert.Equal(0.6f, pc.throwKnife.Value, 1);
        Assert.False(pc.throwKnifeButton.enabled);
        Host.Run(6.1f);
        Assert.True(pc.throwKnifeButton.enabled);
    }

    [Fact]
    public void KnifeTargetIsTheGuardInRangeElseNone()
    {
        NPCScript guard = Guard(0, 3);
        Rig();
        pc.playerThrowKnife.rocketConstant = Host.MakePrefab(new GameObject("knife", typeof(Rigidbody), typeof(KnifeController))).AddComponent<ConstantForce>();
        pc.playerThrowKnife.playerControl = pc;
        pc.playerThrowKnife.bulletSpeed = 10;
        pc.CheckEnemyInFront();
        Assert.Null(pc.knifeTarget);
        Host.Trigger(pc.checkEnemyInRange.gameObject, guard.gameObject);
        // A guard that enters and then leaves the range trigger is dropped from the candidates, so
        // no target is chosen.
        pc.checkEnemyInRange.SendMessage("OnTriggerExit", guard.GetComponent<Collider>());
        pc.CheckEnemyInFront();
        Assert.Null(pc.knifeTarget);
        Host.Trigger(pc.checkEnemyInRange.gameObject, guard.gameObject);
        pc.ThrowKnife();
        Assert.Same(guard.gameObject, pc.knifeTarget);
        Assert.Empty(pc.checkEnemyInRange.enemiesGameObjectList);
        Assert.Equal(1f, Object.FindObjectOfType<ConstantForce>().relativeForce.z);  // a homing throw pushes as slowly as it flies
    }

    [Fact]
    public void GrenadeSoundsChainToTheBlastAt3Point4Seconds()
    {
        NPCScript near = Guard(0, 7), far = Guard(0, 14);
        Rig();
        AudioSource audio = pc.GetComponent<AudioSource>();
        pc.FireGernade();
        // playCount is sampled at 0.45, 0.55, 1.45, 1.55, 3.35 and 3.45 seconds, so the second,
        // third and fourth sounds start around 0.5, 1.5 and 3.4 seconds.
        int[] counts = new[] { 0.45f, 0.1f, 0.9f, 0.1f, 1.8f, 0.1f }.Select(t => { Host.Run(t); return audio.playCount; }).ToArray();
        Assert.Equal(new[] { 1, 2, 2, 3, 3, 4 }, counts);
        Assert.True(near.isDead);
        // The blast kills the guard 7 units away and leaves the one at 14 untouched.
        Assert.Equal(30, far.stats.health);
    }

    [Fact]
    public void GunFiresAtItsRateUntilItReloads()
    {
        NPCScript guard = Guard(0, 5, 1000);
        Rig();
        Input.SetAxis("FiringY", 1);
        Host.Run(1);
        // A guard 5 units ahead with 1000 health loses about 100 in the first second of holding
        // FiringY.
        Assert.InRange(guard.stats.health, 890, 910);
        Host.Run(2.1f);
        // By 3.1 seconds the gun has stopped: reload is allowed, the firing sound is muted and the
        // reload sound has played once.
        Assert.True(pc.fireController.AllowReLoad && pc.fireController.firingSound.mute);
        Assert.Equal(1, pc.fireController.gunReloadSound.playCount);
        pc.GunReload();
        Assert.False(pc.fireController.AllowReLoad);
    }

    [Fact]
    public void DroppingEquipmentLeavesItBesideThePlayerAndRestoresTheDefaults()
    {
        Rig(12);
        var bat = new GameObject("bat").AddComponent<Equipment>();
        bat.weapon = bat.transform;
        bat.damage = 25;
        Host.Trigger(bat.gameObject, pc.gameObject);
        // Touching the bat picks it up: it is parented to the weapon slot and its damage of 25
        // replaces the player's 12.
        Assert.Same(pc.Weapon, bat.transform.parent);
        Assert.Equal(25, stats.damage);
        Input.SetAxis("Drop", 1);
        Host.Step();
        Assert.Null(bat.transform.parent);
        // Dropping unparents the bat one unit along x from the player at the origin and puts the
        // damage back to 12.
        Assert.Equal(new Vector3(1, 0, 0), bat.transform.position);
        Assert.Equal(12, stats.damage);
    }
}
