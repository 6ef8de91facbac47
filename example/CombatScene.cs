// The player's combat rig as the fightingGameMode scene holds it, and guards to fight, built in
// code. Art and prefabs are blank placeholders. A printer shows what the screen and speakers would:
// health, HUD bars and buttons, sounds, ragdolls, animators, attack flags, cameras.
using System.Collections.Generic;
using System.Linq;
using JalriTec;
using UnityEngine;

static partial class Scenes
{
    /// <summary>
    /// Each clip is created only to carry a name, and the inspect command prints a clip by that
    /// name.
    /// </summary>
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// Adds an AudioSource whose clip is named after the object, then returns the object's existing
    /// T or adds a new one. When T is AudioSource, the result is the source just added.
    /// AddComponent always adds, so calling this twice on one object leaves it with two sources.
    /// </summary>
    static T Sound<T>(GameObject go) where T : Component
    {
        go.AddComponent<AudioSource>().clip = Clip(go.name);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>
    /// Gives the object a sound source and an AudioManagerGAME with one named clip per game sound.
    /// The player rig and the guard prefab both go through here, so their sounds carry the same
    /// names.
    /// </summary>
    static AudioManagerGAME Voice(GameObject go)
    {
        AudioManagerGAME a = Sound<AudioManagerGAME>(go);
        a.attack1Sounds = new[] { Clip("Swing") };
        a.attackHitSounds = new[] { Clip("Hit") };
        a.attackBlockSounds = new[] { Clip("Block") };
        a.DeathSound = Clip("Death");
        a.KickHitSound = Clip("KickHit");
        a.BatHitSound = Clip("BatHit");
        a.bulletImpact = Clip("BulletImpact");
        a.GernadePinPullSound = Clip("PinPull");
        a.gernadeThrowSound = Clip("GernadeThrow");
        a.gernadeTimerSound = Clip("GernadeTimer");
        a.explosionSound = Clip("Explosion");
        a.SpecialSound = Clip("Special");
        a.FireSound = Clip("Fire");
        a.DoorSound = Clip("MetalDoor");
        a.GruntSound = Clip("Grunt");
        return a;
    }

    /// <summary>
    /// Reuses a RagdollManager already on the object or adds one, then gives it a single bone. The
    /// bone is a Hips child with a capsule collider, marked as the torso, whose ParentObject points
    /// back at the owning character.
    /// </summary>
    static RagdollManager Ragdoll(GameObject go)
    {
        RagdollManager r = go.GetComponent<RagdollManager>() ?? go.AddComponent<RagdollManager>();
        GameObject hips = Make("Hips", go.transform);
        hips.AddComponent<CapsuleCollider>();
        BodyColliderScript bone = hips.AddComponent<BodyColliderScript>();
        bone.bodyPart = BodyParts.Torso;
        bone.ParentObject = go;
        r.RagdollBones = new[] { hips.transform };
        return r;
    }

    public static PlayerControl PlayerRig()
    {
        // These scene-wide objects are built before the player: the NPC manager, a bullet-impact
        // sound and a blood-splat prefab registered under its Resources path.
        Make("NPCManager").AddComponent<NPCManager>();
        Sound<AudioSource>(Make("BulletImpactSound"));
        Resources.Register("particleEffects/BloodSplatEffect", Host.MakePrefab(Make("BloodSplatEffect")));

        GameObject player = Make("Player");
        player.tag = Constants.TANK3D_TAG_PLAYER;
        PlayerControl pc = player.AddComponent<PlayerControl>();
        player.AddComponent<Stats>();
        player.AddComponent<PlayerTriggers>();
        Ragdoll(player);
        Voice(player);
        // TPCharacter is fetched here, not added, so one must already be on the player by this
        // point or this line throws.
        player.GetComponent<TPCharacter>().physicsMaterials.zeroFrictionMaterial = new PhysicMaterial("ZeroFriction");
        pc.Weapon = Make("RightHand", player.transform).transform;
        pc.Shield = Make("LeftHand", player.transform).transform;
        GameObject sweep = Make("AttackSweep", player.transform);
        // The sweep body is kinematic, so gravity and collisions do not move it, and as a child it
        // follows the player.
        sweep.AddComponent<Rigidbody>().isKinematic = true;
        pc.attackSweepBody = sweep.GetComponent<Rigidbody>();

        pc.gun = Make("Gun", player.transform);
        // The gun starts inactive, and so does the Muzzle made under it, until something activates
        // the gun.
        pc.gun.SetActive(false);
        FireController fire = Make("FirePoint", player.transform).AddComponent<FireController>();
        fire.gunMuzzle = Make("Muzzle", pc.gun.transform);
        fire.firingSound = Sound<AudioSource>(Make("GunFireSound", fire.transform));
        fire.gunReloadSound = Sound<AudioSource>(Make("GunReloadSound", fire.transform));
        pc.fireController = fire;

        GameObject grenade = Make("Grenade");
        grenade.AddComponent<Rigidbody>();
        pc.gernadeThrow = Make("GrenadeHand", player.transform).AddComponent<ThrowableItem>();
        pc.gernadeThrow.gernadePrefab = Host.MakePrefab(grenade);

        GameObject knife = Make("Knife");
        knife.AddComponent<Rigidbody>();
        knife.AddComponent<BoxCollider>();
        KnifeController kc = knife.AddComponent<KnifeController>();
        kc.body = Make("KnifeBody", knife.transform);
        kc.myCamera = Make("KnifeCam", knife.transform);
        kc.myCamera.AddComponent<Camera>();
        kc.myCamera.SetActive(false);
        GameObject hand = Make("KnifeHand", player.transform);
        hand.transform.localPosition = new Vector3(0.3f, 1.3f, 0.5f);
        pc.playerThrowKnife = hand.AddComponent<PlayerThrowKnife>();
        // The ConstantForce goes on the prefab made from the knife, not on the knife scene object.
        // Each throw is set to speed 10 and damage 3.
        pc.playerThrowKnife.rocketConstant = Host.MakePrefab(knife).AddComponent<ConstantForce>();
        pc.playerThrowKnife.bulletSpeed = 10;
        pc.playerThrowKnife.damage = 3;
        pc.playerThrowKnife.playerControl = pc;

        GameObject range = Make("EnemyRange", player.transform);
        // The range trigger sits 5 units along the player's local z and 1 unit up.
        range.transform.localPosition = new Vector3(0, 1, 5);
        range.AddComponent<BoxCollider>().isTrigger = true;
        pc.checkEnemyInRange = range.AddComponent<CheckEnemyInRange>();

        pc.MovementJoystick = Make("MovementJoystick").AddComponent<CNAbstractController>();
        pc.firingJoystick = Make("FiringJoystick").AddComponent<CNAbstractController>();
        pc.healthBar = Make("HealthBar").AddComponent<tk2dUIProgressBar>();
        pc.superMoveFiller = Make("SuperBar").AddComponent<tk2dUIProgressBar>();
        pc.SuperButton = Make("SuperButton").AddComponent<tk2dButton>();
        pc.throwKnife = Make("KnifeBar").AddComponent<tk2dUIProgressBar>();
        pc.throwKnifeButton = Make("KnifeButton").AddComponent<tk2dButton>();
        pc.superMoveFillerGernade = Make("GernadeBar").AddComponent<tk2dUIProgressBar>();
        pc.gernadeButton = Make("GernadeButton").AddComponent<tk2dButton>();

        // The camera rig follows the player; the main camera sits in it at the level's camera angle.
        GameObject rig = Make("CameraRig");
        rig.AddComponent<PlayerCamera>().Target = player.transform;
        // A zero offset keeps the rig exactly on its target.
        rig.GetComponent<PlayerCamera>().offset = Vector3.zero;
        pc.mainCamera = Make("MainCamera", rig.transform);
        pc.mainCamera.tag = "MainCamera";
        pc.mainCamera.AddComponent<Camera>();
        // At sets world positions even under a parent. CamAngle0 goes to (0, 12, -8) with yaw 0,
        // and CamAngle1 to (8, 10, 0) with yaw -90.
        pc.mainCamera.AddComponent<CameraSecondOption>().angles = new[] { At("CamAngle0", rig.transform, 0, 12, -8, 0), At("CamAngle1", rig.transform, 8, 10, 0, -90) };
        // This overrides At's yaw: each angle looks along the negative of its local position, so
        // with an unmoved, unrotated rig it faces the rig's origin.
        foreach (Transform angle in pc.mainCamera.GetComponent<CameraSecondOption>().angles) angle.rotation = Quaternion.LookRotation(-angle.localPosition);
        return pc;
    }

    /// <summary>
    /// This maps each component to the text last recorded for it, so only changes get printed. It
    /// is static and is not cleared here.
    /// </summary>
    static readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
    static bool primed;
    /// <summary>
    /// These are the Animator bool parameters whose true ones are listed after the animator's
    /// state.
    /// </summary>
    static readonly string[] flags = { "Attack1", "Attack2", "Attack3", "Attack4", "Block", "Gernade", "Knife", "firing" };

    /// <summary>
    /// Runs over every scene object's components and builds one status string for each kind it
    /// knows. It logs a line only when that string differs from the one stored in shown.
    /// </summary>
    static bool PrintChanges()
    {
        foreach (GameObject g in Host.Scene)
            foreach (Component c in g.GetComponents<Component>())
            {
                Animator an = c as Animator;
                // The first matching type wins, in the order written. A bar is rounded to the
                // nearest 0.05: 0.63 gives 12.6, then 13, so "0.65". Math.Round rounds halves to
                // even, so 0.625 gives 12.5, then 12, so "0.60". A camera reports its object's
                // active state, not its own enabled flag.
                string v = c is Stats s ? "health " + s.health
                    : c is tk2dUIProgressBar b ? "bar " + (System.Math.Round(b.Value * 20) / 20).ToString("0.00")
                    : c is tk2dButton bt ? (bt.enabled ? "button enabled" : "button disabled")
                    : c is AudioSource a ? "sounds played " + a.playCount
                    : c is RagdollManager r ? "ragdoll " + r.state
                    : c is PlayerControl p ? (p.enabled ? "control on" : "control off")
                    : c is Camera ? (g.activeInHierarchy ? "camera on" : "camera off")
                    : an != null ? (an.enabled ? "animator on" : "animator off") + " [" + string.Join(" ", flags.Where(an.GetBool)) + "]"
                    : null;
                string old;
                // A null v means the component type is not watched. A component seen for the first
                // time also counts as changed.
                if (v != null && (!shown.TryGetValue(c, out old) || old != v))
                {
                    // On the first pass only the baseline is stored, without logging, so the
                    // output starts with changes rather than the whole scene.
                    if (primed) Debug.Log("  [" + g.name + "] " + v);
                    shown[c] = v;
                }
            }
        // After the first call, primed stays true. The method returns true on every call.
        primed = true;
        return true;
    }
}
