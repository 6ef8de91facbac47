/*
 * Drives a third-person fighting character: each frame it reads two on-screen joysticks and
 * buttons, turns them into camera-relative movement, facing, gun fire and reload, and passes the
 * result to PlayerThirdPerson.control. Melee attacks start through the combo methods, called from
 * UI buttons such as HitPunch or SpecialAttack. Animation events then carry each attack on:
 * AttackStartEvent picks or keeps a target and may lunge at it, a hit event applies damage to that
 * target and to NPCs in a cone, and AttackComboEndEvent notifies every touched NPC and resets the
 * combo flags. Incoming hits arrive through attacked, which plays a hit or block reaction, applies
 * damage and starts the ragdoll on death. initialize must succeed before Update, attacked and
 * OnCollisionStay do any work, because they check m_Initialized.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace JalriTec
{

    /// <summary>
    /// The attribute makes Unity add PlayerThirdPerson along with this component, so the
    /// GetComponent call in initialize finds it on a normally built object. The class still needs a
    /// Stats component, an AudioManagerGAME on the character and an NPCManager in the scene, or
    /// initialize stops early.
    /// </summary>
    [RequireComponent(typeof(PlayerThirdPerson))]
    public class PlayerControl : MonoBehaviour, IEquipable, ICharacterProperties
    {
        /// <summary>
        /// Serves two roles. It is the angle in degrees that the move direction must swing between
        /// frames before the next attack may pick a new target, and it is also the cooldown length
        /// in seconds: 30 for the special move and grenade bars, and a third of it, 10, for the
        /// knife bar.
        /// </summary>
        private const float CHANGE_TARGET_ANGLE_BUFFER = 30f;

        [Tooltip("Attack collider and rigid body for checking obstacles.")]
        public Rigidbody attackSweepBody;

        [Tooltip("Bone transforms on which to attach weapon object.")]
        public Transform Weapon;
        [Tooltip("Bone transforms on which to attach shield object.")]
        public Transform Shield;

        /// <summary>
        /// Length of the sphere sweep used to find a target. When enableJumpToTarget is off, the
        /// shorter Stats.weapon_reach is used instead.
        /// </summary>
        [Tooltip("Reach of attack jump.")]
        public float attack_jump_distance = 10;
        /// <summary>
        /// Half-width, in degrees, of the cone around m_MoveDirection in which a target can be
        /// picked or counted as in view; Vector3.Angle is unsigned, so 45 allows 45 degrees either
        /// side.
        /// </summary>
        [Tooltip("Angle of attack.")]
        public float attack_jump_angle = 45;
        /// <summary>
        /// How far short of the target's position the lunge in _jumpToTarget stops, measured along
        /// the flattened direction to the target.
        /// </summary>
        [Tooltip("Player distance to target upon attack.")]
        public float distanceToTarget = 1.5f;
        /// <summary>
        /// A fall counts as deadly when distanceFromGround exceeds this height while the animator's
        /// pJump value is negative; the kill happens on landing.
        /// </summary>
        [Tooltip("Height from which character dies if falls.")]
        public float fallDieHeight = 10f;
        [Tooltip("Enable/disable jump to target on attack.")]
        public bool enableJumpToTarget = true;

        private Equipment m_Equipment;
        private Equipment m_DefaultEquipment;

        private Stats m_Stats;

        private RuntimeAnimatorController m_DefaultController;
        private NPCManager m_NpcMan;

        private ICharacterProperties m_PrimaryTargetNPC = null;

        private Predefines m_Materials;

        private PlayerThirdPerson m_Player;
        private AudioManagerGAME m_AudioMan;

        private bool m_Initialized = false;

        /// <summary>
        /// True means no attack input arrived since the last AttackStartEvent, so the next one
        /// stops the combo. Pressing attack during a combo sets it back to false, which lets the
        /// chain continue.
        /// </summary>
        private bool m_BreakCombo = true;
        /// <summary>
        /// Attack index taken from the int parameter of the latest AttackStartEvent. It is passed
        /// as the hit type to NPCs and in end notifications.
        /// </summary>
        private int m_CurrentAttack = 0;

        /// <summary>
        /// Unit vector on the horizontal plane from the player to the primary target.
        /// _controlPlayer refreshes it each frame and the target finders set it again.
        /// _jumpToTarget and blocking rely on it being current.
        /// </summary>
        private Vector3 m_Direction2target = Vector3.zero;

        /// <summary>
        /// True from the start of any of the four combos until _attack_combo_end or a broken chain
        /// clears it. While set, movement input is zeroed and no new combo can start.
        /// </summary>
        private bool m_Attack_combo_started = false;

        /// <summary>
        /// Normalized, flattened direction from the current stick input, or the current facing when
        /// the stick is idle. Target searches and the view cone are measured from it; the previous
        /// frame's value is kept to detect sharp turns.
        /// </summary>
        private Vector3 m_MoveDirection = Vector3.zero;
        private Vector3 m_PrevMoveDirection = Vector3.zero;

        public VoidFunc OnDeath = null;

        /// <summary>
        /// Set when the move direction turns more than 30 degrees in one frame and cleared when the
        /// stick is released. AttackStartEvent only searches for a new target while it is true.
        /// </summary>
        private bool m_ChangeTarget = true;

        /// <summary>
        /// NPCs struck as secondary targets by the last hit event, filled by
        /// NPCManager.CollectNpcsInRangeAngle. Each of them gets attack_end_notify and the list is
        /// emptied when the combo ends or breaks.
        /// </summary>
        private List<ICharacterProperties> m_NpcsInRange = new List<ICharacterProperties>();

        /// <summary>
        /// Armed by a combo start or AttackStartEvent and cleared by the first hit event after it,
        /// so each attack start deals damage at most once even if several hit events fire.
        /// </summary>
        private bool m_AttackStarted;
        /// <summary>
        /// Set while striking a target or being struck. It is cleared on combo end, on death, by
        /// attack_end_notify and whenever the ragdoll is not in the Animated state.
        /// </summary>
        private bool m_InCombat;

        
        public ThrowableItem gernadeThrow;

        
        public FireController fireController;
        public GameObject gun;
        public PlayerThrowKnife playerThrowKnife;
        public GameObject knifeTarget;
        public CheckEnemyInRange checkEnemyInRange;
        bool firing;

        /// <summary>
        /// Time.time of the last special move; Update drains superMoveFiller from it over 30
        /// seconds.
        /// </summary>
        public float time;
        public float gernadeTime;
        public float knifeTime;

        public CNAbstractController MovementJoystick;
        public CNAbstractController firingJoystick;

        public GameObject mainCamera;
        public float ROTATE_SPEED = 2f;
        public tk2dUIProgressBar healthBar;
        /// <summary>
        /// Degrees added to the yaw of the facing target in RotateCoroutine.
        /// </summary>
        public float Rotation_offset;
        Transform _mainCameraTransform;
        Transform _playerTransform;
       
        /// <summary>
        /// Held from the start of a knife throw until ThrowKnifeFiller has drained the bar, so a
        /// second throw cannot start while the bar is still refilling.
        /// </summary>
        bool throwKnifeLock; 

        /// <summary>
        /// Assigned a fixed mask of layers 0, 3 and 4 each time CheckEnemyInFront runs, replacing
        /// whatever the Inspector set.
        /// </summary>
        public LayerMask layer;

        public tk2dUIProgressBar superMoveFiller;
        public tk2dButton SuperButton;
        public tk2dUIProgressBar throwKnife;
        public tk2dButton throwKnifeButton;
        public tk2dUIProgressBar superMoveFillerGernade;
        public tk2dButton gernadeButton;


        public Stats stats
        {
            get
            {
                return m_Stats;
            }
        }

        /// <summary>
        /// Zero health counts as dead, as does any negative value left by damage.
        /// </summary>
        public bool isDead
        {
            get
            {
                return (m_Stats.health <= 0);
            }
        }

        public TPCharacter character
        {
            get
            {
                return m_Player.character;
            }
        }

        public Vector3 position
        {
            get
            {
                return transform.position;
            }
        }

        public AudioManagerGAME audioManager
        {
            get
            {
                return m_AudioMan;
            }
        }

        public bool inCombat
        {
            get
            {
                return m_InCombat;
            }
        }

        public bool diveRolling
        {
            get
            {
                return m_Player.character.isDiving;
            }
        }

        /// <summary>
        /// Read by _controlPlayer: while true, diving waits for 60 percent of the hit animation,
        /// jumping and attacking are refused, and the character is held to its current facing.
        /// </summary>
        public bool takingHit
        {
            get;
            set;
        }

        /// <summary>
        /// Caches the transform for RotateCoroutine before initialize, which returns at once if it
        /// has already run.
        /// </summary>
        void Start()
        {
           
            _playerTransform = transform;
            initialize();
        }

        /// <summary>
        /// The cooldown bars and buttons are updated before the initialization check, so the UI
        /// keeps working even when initialize failed.
        /// </summary>
        void Update()
        {
            if (superMoveFiller.Value != 0)
            {

                // Example: 12 seconds after SpecialAttack stored time, filler is 1 - 12/30 = 0.6,
                // so the bar shows 60 percent. At 30 seconds it reaches 0.
                float filler = 1 - ((Time.time - time) / CHANGE_TARGET_ANGLE_BUFFER);


                superMoveFiller.Value = filler;
            }

            // A bar at zero means the cooldown is over; SpecialAttack checks the same zero before
            // it runs combo 3.
            if (superMoveFiller.Value == 0)
            {
                SuperButton.enabled = true;
            }

            //gernade 
            if (superMoveFillerGernade.Value != 0)
            {

                // The grenade bar drains the same way from its own start, set by ThrowGernade.
                float filler = 1 - ((Time.time - gernadeTime) / CHANGE_TARGET_ANGLE_BUFFER);


                superMoveFillerGernade.Value = filler;
            }

            if (superMoveFillerGernade.Value == 0)
            {
                gernadeButton.enabled = true;
            }



            // The knife bar is drained by ThrowKnifeFiller instead of here; this only re-enables
            // the button once it reads zero.
            if (throwKnife.Value == 0)
            {
                throwKnifeButton.enabled = true;
            }

            // initialize returns before setting m_Initialized when a component is missing, so in
            // that case this error is logged every frame and no control runs.
            if (!m_Initialized)
            {
                Debug.LogError("Component not initialized!  < " + ToString() + ">");
                return;
            }

            _controlPlayer();
            EscapeCamera();

            _fallToDeathCheck();


            // Editor-only markers: a red line above the primary target and yellow lines above the
            // NPCs caught by the last hit sweep.
            if (m_PrimaryTargetNPC != null)
            {
                Debug.DrawLine(m_PrimaryTargetNPC.transform.position, m_PrimaryTargetNPC.transform.position + (Vector3.up * 3f), Color.red);
            }

            foreach (ICharacterProperties n in m_NpcsInRange)
            {
                Debug.DrawLine(n.transform.position, n.transform.position + (Vector3.up * 2.5f), Color.yellow);
            }
        }

        /// <summary>
        /// Called every physics step for each ongoing contact. Friction is only touched while the
        /// character has no forward input.
        /// </summary>
        void OnCollisionStay(Collision collision)
        {
            if (!m_Initialized)
            {
                Debug.LogError("Component not initialized!  < " + ToString() + ">");
                return;
            }

            if (m_Player.character.forwardAmount == 0)
            {
                // Resets to the default material first, so the zero-friction override lasts only
                // as long as a character contact remains.
                m_Player.character.overridePhysicMaterial(null);
                for (int i = 0; i < collision.contacts.Length; ++i)
                {
                    Collider c = collision.contacts[i].otherCollider;
                    if (c.gameObject.tag == Constants.TANK3D_TAG_PLAYER || c.gameObject.tag == "NPC")
                    {
                        m_Player.character.overridePhysicMaterial(m_Materials.zeroFrictionMaterial);
                    }
                }
            }

        }

        /// <summary>
        /// Safe to call more than once: it runs once and later calls return at the first check. A
        /// missing PlayerThirdPerson, Stats, AudioManagerGAME or NPCManager logs an error and
        /// leaves the component uninitialized.
        /// </summary>
        public void initialize()
        {
            if (m_Initialized)
            {
                return;
            }

            m_Player = GetComponent<PlayerThirdPerson>();
            if (!m_Player)
            {
                Debug.LogError("Cannot find component 'PlayerThirdPerson' < " + ToString() + ">");
                return;
            }

            // PlayerThirdPerson must be initialized first, because the physics materials, animator
            // and ragdoll read below come from it.
            m_Player.initialize();
            m_Materials = m_Player.character.physicsMaterials;
            // Captured before any equipment is set, so setEquipment can fall back to this
            // controller when an equipment has none.
            m_DefaultController = m_Player.animator.runtimeAnimatorController;

            m_Stats = GetComponent<Stats>();
            if (!m_Stats)
            {
                Debug.LogError("Cannot find 'Stats' component:  < " + ToString() + ">");
                return;
            }

            AudioManagerGAME audioMan = m_Player.character.audioManager as AudioManagerGAME;
            if (!audioMan)
            {
                Debug.LogError("Cannot find component 'AudioManagerGAME' < " + ToString() + ">");
                return;
            }

            m_AudioMan = audioMan;

            // Ragdoll callbacks. OnHit freezes the body: no root motion, movement, input or look
            // IK, and the rigidbody turns kinematic without collisions while the bones are
            // simulated.
            m_Player.ragdoll.OnHit = delegate
            {
                m_Player.character.simulateRootMotion = false;
                m_Player.character.disableMove = true;
                m_Player.character.rigidBody.velocity = Vector3.zero;

                m_Player.disableInput = true;
                m_Player.noLookIK();

                m_Player.character.rigidBody.isKinematic = true;
                m_Player.character.rigidBody.detectCollisions = false;
                m_Player.character.capsule.enabled = false;

                // In a full ragdoll the root moves away from the bones, so the camera follows the
                // first ragdoll bone over one second.
                if (m_Player.ragdoll.isFullRagdoll)
                {
                    m_Player.m_Camera.switchTargets(m_Player.ragdoll.RagdollBones[0], 1f);
                }
            };

            // A partial ragdoll that is not getting up gets its physics back at once. Otherwise
            // the locomotion floats are zeroed so the get-up blend starts from standing.
            m_Player.ragdoll.OnStartTransition = delegate
            {
                if (!m_Player.ragdoll.isFullRagdoll && !m_Player.ragdoll.isGettingUp)
                {
                    m_Player.character.simulateRootMotion = true;

                    m_Player.character.rigidBody.detectCollisions = true;
                    m_Player.character.rigidBody.isKinematic = false;

                    m_Player.character.capsule.enabled = true;
                }
                else
                {
                    m_Player.animator.SetFloat(HashIDs.ForwardFloat, 0);
                    m_Player.animator.SetFloat(HashIDs.SideFloat, 0);
                }
            };

            // Seconds after which OnTimeEnd fires. A living player then blends back to animation;
            // a dead one stays ragdolled.
            m_Player.ragdoll.ragdollEventTime = 3f;

            m_Player.ragdoll.OnTimeEnd = delegate
            {
                if (m_Stats.health > 0)
                {
                    m_Player.ragdoll.blendToMecanim();
                }
            };

            // Runs when the ragdoll has returned to animation and undoes everything OnHit switched
            // off, then points the camera back at its normal target over one second.
            m_Player.ragdoll.LastEvent = delegate
            {

                m_Player.character.simulateRootMotion = true;
                m_Player.character.disableMove = false;

                m_Player.disableInput = false;

                if (m_Player.lookTowardsCamera)
                {
                    m_Player.character.setIKMode(TPCharacter.IKMode.Head);
                }

                m_Player.character.rigidBody.isKinematic = false;
                m_Player.character.rigidBody.detectCollisions = true;
                m_Player.character.capsule.enabled = true;

                m_Player.m_Camera.switchTargets(m_Player.m_Camera.Target, 1f);
            };

            // if looking towards camera then don't need look IK
            if (m_Player.lookTowardsCamera)
            {
                m_Player.character.setIKMode(TPCharacter.IKMode.Head);
            }

            // Hooks this component into PlayerThirdPerson, so hits and attack notifications
            // addressed to the player arrive at attacked and the two notify methods.
            m_Player.OnAttacked = attacked;
            m_Player.OnAttackEndNotify = attack_end_notify;
            m_Player.OnAttackStartNotify = attack_start_notify;

            // Interaction triggers such as ledges. On start, leg IK and input are switched off and
            // look IK dropped unless on a ledge; on end, IK and strafing are restored only if no
            // longer on a ledge, and input returns either way.
            if (m_Player.triggers)
            {
                m_Player.triggers.OnTriggerStart = () =>
                {
                    if (m_Player.legsIK)
                    {
                        m_Player.legsIK.enabled = false;
                    }

                    m_Player.disableInput = true;

                    bool onLedge = m_Player.animator.GetBool(HashIDs.OnLedgeBool);
                    if (!onLedge)
                    {
                        m_Player.noLookIK();
                    }
                };

                m_Player.triggers.OnTriggerEnd = () =>
                {
                    bool onLedge = m_Player.animator.GetBool(HashIDs.OnLedgeBool);
                    if (!onLedge)
                    {
                        if (m_Player.legsIK)
                        {
                            m_Player.legsIK.enabled = true;
                        }

                        if (m_Player.lookTowardsCamera)
                        {
                            m_Player.character.setIKMode(TPCharacter.IKMode.Head);
                        }

                        if (m_Player.strafing)
                        {
                            m_Player.character.setMoveMode(TPCharacter.MovingMode.Strafe);
                        }
                    }

                    m_Player.disableInput = false;
                };

                m_Player.triggers.OnBreakLedge = _breakFromLedge;
            }

            // The NPC manager provides the NPC list for target search and the cone query used by
            // the hit events; without it initialization stops.
            m_NpcMan = GameObject.FindObjectOfType<NPCManager>();
            if (!m_NpcMan)
            {
                Debug.LogError("Cannot find object of type 'NPCManager' < " + ToString() + ">");
                return;
            }


            // Both directions start at zero, so the first frame's angle check has a defined
            // previous value.
            m_PrevMoveDirection = m_MoveDirection;

            // Snapshot of the unequipped state, built from the current controller, sounds and
            // stats, so that setEquipment(null) restores them exactly.
            m_DefaultEquipment = new Equipment();

            m_DefaultEquipment.controller = m_Player.animator.runtimeAnimatorController;
            m_DefaultEquipment.attackSounds = audioMan.attack1Sounds;
            m_DefaultEquipment.attackHitSounds = audioMan.attackHitSounds;
            m_DefaultEquipment.blockSounds = audioMan.attackBlockSounds;
            m_DefaultEquipment.range = m_Stats.weapon_reach;
            m_DefaultEquipment.attack_speed = m_Stats.attack_speed;
            m_DefaultEquipment.damage = m_Stats.damage;

            // Missing bones are only warned about here, but setEquipment refuses to run until both
            // are assigned.
            if (!Weapon)
            {
                Debug.LogWarning("Weapon transform not assigned! < " + ToString() + ">");
            }

            if (!Shield)
            {
                Debug.LogWarning("Shield transform not assigned! < " + ToString() + ">");
            }

            m_Initialized = true;
        }

        /// <summary>
        /// Called every frame from Update to turn the character toward the movement stick. Each
        /// call restarts the rotation coroutine through FaceDirection.
        /// </summary>
        public void EscapeCamera()
        {

            float inputHorizontal = MovementJoystick.GetAxis("Horizontal");
            float inputVertical = MovementJoystick.GetAxis("Vertical");
            _mainCameraTransform = Camera.main.GetComponent<Transform>();


            // Dead zone: only when both axes are under 0.2 is the input zeroed. For example (0.1,
            // 0.5) passes unchanged, while (0.1, 0.15) becomes (0, 0), which ends any turn in
            // progress.
            if (Mathf.Abs(inputHorizontal) < 0.2f && Mathf.Abs(inputVertical) < 0.2f)
            {

                inputHorizontal = 0f;
                inputVertical = 0f;

            }


            //make up values with left joystick axis and apply it to the character..

            Vector3 movement = new Vector3(inputHorizontal, 0f, inputVertical);


            //movement mode
            CommonMovementMethod(movement);
        }

        /// <summary>
        /// Converts stick space to world space relative to the main camera, then asks the character
        /// to face that way.
        /// </summary>
        void CommonMovementMethod(Vector3 movement)
        {
            //rotation wrt camera 
            movement = _mainCameraTransform.TransformDirection(movement);

            // TransformDirection also applies the camera's pitch, so the vertical part is dropped
            // and the rest renormalized. A zero input stays zero, which RotateCoroutine treats as
            // stop.
            movement.y = 0f;
            movement.Normalize();

            FaceDirection(movement);
        }



        /// <summary>
        /// Stopping by name first means only one turn runs at a time; a new direction replaces the
        /// old one instead of competing with it.
        /// </summary>
        public void FaceDirection(Vector3 direction)
        {
            StopCoroutine("RotateCoroutine");
            StartCoroutine("RotateCoroutine", direction);
        }

        /// <summary>
        /// Eases the player's rotation toward the given direction once per frame. It ends when
        /// facing is close enough, on a zero direction, or when FaceDirection replaces it.
        /// </summary>
        IEnumerator RotateCoroutine(Vector3 direction)
        {
            // A zero direction has no LookRotation, so this returns before touching the rotation.
            // Because the previous turn was already stopped, releasing the stick halts turning.
            if (direction == Vector3.zero)
                yield break;

            Quaternion lookRotation = Quaternion.LookRotation(direction);

            while (true)
            {
                // The offset is applied to lookRotation itself inside the loop, so it is added
                // again on every pass; with an offset of 0 the target stays fixed.
                lookRotation.eulerAngles = new Vector3(lookRotation.eulerAngles.x, lookRotation.eulerAngles.y + Rotation_offset, lookRotation.eulerAngles.z);

                // Lerp with factor ROTATE_SPEED * deltaTime: at 2 and 60 frames per second each
                // step covers about 3.3 percent of the remaining angle.
                _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookRotation, ROTATE_SPEED * Time.deltaTime);

                yield return null;

                // For two unit vectors the squared difference is 2 - 2cos(angle), so the 0.2 limit
                // ends the turn once the angle drops to about 26 degrees.
                Vector3 deltaVec = direction - _playerTransform.forward;

                if (deltaVec.sqrMagnitude <= 0.2f)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Swaps equipment. It drops the current item, falls back to the default on null, copies
        /// the new item's controller, sounds and stats into the animator, audio manager and Stats,
        /// and snaps the weapon and shield models onto their bones.
        /// </summary>
        public void setEquipment(Equipment eq)
        {
            if (!Weapon || !Shield)
            {
                Debug.LogError("Weapon or Shield transforms not assigned! < " + ToString() + ">");
                return;
            }

            // The old equipment is placed one unit to the player's right.
            if (m_Equipment)
            {
                Vector3 dropPos = transform.position + transform.right;
                m_Equipment.drop(dropPos);
            }

            if (eq == null)
            {
                eq = m_DefaultEquipment;
            }

            m_Equipment = eq;
            // An equipment without its own controller gets the controller captured in initialize.
            if (eq.controller == null)
            {
                m_Player.animator.runtimeAnimatorController = m_DefaultController;
            }
            else
            {
                m_Player.animator.runtimeAnimatorController = m_Equipment.controller;
            }

            // Attack, hit and block sounds are swapped on the audio manager, and reach, speed and
            // damage on Stats. The attack code reads only those two places, so this is what makes
            // the new item take effect.
            AudioManagerGAME audioMan = (m_Player.character.audioManager as AudioManagerGAME);
            audioMan.attack1Sounds = eq.attackSounds;
            audioMan.attackHitSounds = eq.attackHitSounds;
            audioMan.attackBlockSounds = eq.blockSounds;
            m_Stats.weapon_reach = eq.range;
            m_Stats.attack_speed = eq.attack_speed;
            m_Stats.damage = eq.damage;

            // Parented with world position kept, then moved and rotated onto the bone so the model
            // follows the bone from then on.
            if (eq.weapon)
            {
                eq.weapon.SetParent(Weapon, true);
                eq.weapon.position = Weapon.position;
                eq.weapon.rotation = Weapon.rotation;
            }

            if (eq.shield)
            {
                eq.shield.SetParent(Shield, true);
                eq.shield.position = Shield.position;
                eq.shield.rotation = Shield.rotation;
            }
        }

        /// <summary>
        /// Called by PlayerThirdPerson when an NPC strikes. It returns false when the hit is not
        /// taken, and true once damage has been applied. blocking is written back so the attacker
        /// can react to a blocked hit.
        /// </summary>
        public bool attacked(ICharacterProperties attacker, int hitType, int perHitAdditionalDamage, ref bool blocking)
        {
            if (!m_Initialized)
            {
                Debug.LogError("Component not initialized!  < " + ToString() + ">");
                return false;
            }

            // A dive roll dodges every hit: nothing changes and the attacker gets false.
            if (diveRolling)
            {
                return false;
            }

            m_InCombat = true;

            // The player turns to face the attacker. The vertical difference is dropped so the
            // body only yaws.
            Vector3 direction = attacker.stats.transform.position - transform.position;
            Vector3 horizontalDirection = direction;
            horizontalDirection.y = 0;
            transform.rotation = Quaternion.LookRotation(horizontalDirection);

            // Blocking is whatever the animator's block bool holds at the moment of the hit, set
            // by BlockFuntion or the block branch of _controlPlayer.
            blocking = m_Player.animator.GetBool(HashIDs.BlockBool);

            m_PrimaryTargetNPC = attacker;

            if (!blocking)
            {
                // Reaction clips are looked up on layer 0 by name. For example, hitType 2 looks
                // for TakeHit2 and falls back to TakeHit0 if the controller lacks it.
                string stateName = "TakeHit" + hitType;
                int stateHash = Animator.StringToHash(stateName);

                if (m_Player.animator.HasState(0, stateHash))
                {
                    m_Player.animator.CrossFade(stateHash, 0f);
                }
                else
                {
                    Debug.LogWarning("state '" + stateName + "' dont exist");
                    m_Player.animator.CrossFade("TakeHit0", 0f);
                }

            }
            else
            {
                m_AudioMan.playAttackBlockSound();

                string stateName = "BlockHit" + hitType;
                int stateHash = Animator.StringToHash(stateName);

                if (m_Player.animator.HasState(0, stateHash))
                {
                    m_Player.animator.CrossFade(stateHash, 0f);
                }
                else
                {
                    Debug.LogWarning("state '" + stateName + "' dont exist");
                    m_Player.animator.CrossFade("BlockHit0", 0f);
                }
            }
            // Damage is computed and applied by GameUtils, which is told whether the hit was
            // blocked and the extra damage per hit.
            GameUtils.CalculateDamage(this, attacker, blocking, perHitAdditionalDamage);
            // The health bar moves by a fixed 0.05 per hit, whatever the damage.
            healthBar.Value += 0.05f;

            // Death: a sound, combat off, the ragdoll, then the OnDeath callback if one is set.
            // From then on OnTimeEnd keeps the ragdoll because health is not above zero.
            if (m_Stats.health <= 0)
            {
                m_AudioMan.PlayDeathSound();
                m_InCombat = false;
                m_Player.ragdoll.startRagdoll();

                if (OnDeath != null)
                {
                    OnDeath();
                }
            }

            return true;
        }

        /// <summary>
        /// An NPC starting an attack on the player changes nothing here. Only the end of an attack
        /// clears inCombat.
        /// </summary>
        public void attack_start_notify(ICharacterProperties attacker, int attackType)
        {
        }

        public void attack_end_notify(ICharacterProperties attacker, int attackType)
        {
            m_InCombat = false;
        }

        /// <summary>
        /// Stops any dive, leaves a ledge and ends the combo before ragdolling. The combo end
        /// notifies every targeted NPC, so none keep waiting on the player.
        /// </summary>
        public void startRagdoll()
        {
            if (!m_Initialized)
            {
                Debug.LogError("Component not initialized!  < " + ToString() + ">");
                return;
            }

            m_Player.animator.SetBool(HashIDs.DiveRollBool, false);

            _breakFromLedge();
            _attack_combo_end();

            m_Player.ragdoll.startRagdoll();
        }

        /// <summary>
        /// True when the target lies within attack_jump_angle of m_MoveDirection. With the default
        /// 45, a target 30 degrees off counts as in view and one 50 degrees off does not.
        /// </summary>
        bool _targetInView(ICharacterProperties testScript, Vector3 direction)
        {
            if (testScript == null)
            {
                Debug.LogError("object cannot be null < " + ToString() + ">");
                return false;
            }

            Vector3 target_dir = testScript.position - transform.position;

            float angle = Vector3.Angle(m_MoveDirection, target_dir);
            return angle < attack_jump_angle;
        }

        /// <summary>
        /// Per-frame input pass. It reads the joysticks, works out the move direction and
        /// target-change flag, runs gun fire and reload, sets the attack and block bools, then
        /// hands movement, jump, dive, crouch and forced facing to PlayerThirdPerson.control.
        /// </summary>
        void _controlPlayer()
        {
            // Dropping equips the default set through setEquipment(null).
            if (Input.GetButtonDown("Drop"))
            {
                setEquipment(null);
            }

            // While the ragdoll is active or blending back, the player cannot act and is not in
            // combat.
            if (m_Player.ragdoll.state != RagdollManager.RagdollState.Animated)
            {
                m_InCombat = false;
                return;
            }

            // The animator scales attack clips by the current attack speed, which setEquipment may
            // have changed.
            m_Player.animator.SetFloat(HashIDs.AttackSpeedFloat, m_Stats.attack_speed);

            bool onLedge = m_Player.animator.GetBool(HashIDs.OnLedgeBool);
            // Refreshed every frame, so blocking and turning toward a moving target use its
            // current position, flattened and normalized.
            if (m_PrimaryTargetNPC != null)
            {
                m_Direction2target = m_PrimaryTargetNPC.position - transform.position;
                m_Direction2target.y = 0;
                m_Direction2target.Normalize();
            }


            if (Input.GetButtonDown("Crouch"))
            {
                m_Player.triggers.breakFromLedge();
            }

            float firingHorizontal = 0f;
            float firingVertical = 0f;

            float horizontal = 0f;
            float vertical = 0f;

            bool jump = false;
            bool dive = false;
            bool attack = false;
            bool block = false;
            bool crouch = false;

            Vector3? forcedForwardDir = null;

            bool canControl = true;

            if (!m_Player.disableInput)
            {
                if (!onLedge)
                {
                    bool canDiveRoll = true;
                    // Example: a dive is refused while the hit clip is at 0.4 of its length and
                    // allowed from just after 0.6.
                    if (takingHit)
                    {
                        AnimatorStateInfo stateInfo = m_Player.animator.GetCurrentAnimatorStateInfo(0);
                        float hitTime = stateInfo.normalizedTime;
                        canDiveRoll = hitTime > 0.6f;
                    }

                    dive = (Input.GetButtonDown("DiveRoll") && m_Player.character.moveMode != TPCharacter.MovingMode.Ledge && canDiveRoll);
                }

                horizontal = Input.GetAxisRaw("Horizontal");
                vertical = Input.GetAxisRaw("Vertical");

                // Any nonzero firing axis means the gun is in use this frame; the check below
                // repeats the zero case.
                firingHorizontal = firingJoystick.GetAxis("FiringX");
                firingVertical = firingJoystick.GetAxis("FiringY");
                firing = ((firingHorizontal != 0) || (firingVertical != 0));
              
                if ((firingHorizontal == 0) && (firingVertical == 0))
                {
                    firing = false;
                }

                // The movement stick supplies the move axes for control.
                Vector3 movement = new Vector3(MovementJoystick.GetAxis("Horizontal"), 0f, MovementJoystick.GetAxis("Vertical"));
                horizontal = movement.x;
                vertical = movement.z;


                Vector3 moveDirection = Vector3.zero;

                Vector3 forward = transform.forward;
                Vector3 right = transform.right;

                // Movement is relative to the camera's forward and right, unflattened here and
                // flattened just below, and falls back to the player's own axes.
                if (m_Player.m_Camera.transform != null)
                {
                    forward = m_Player.m_Camera.transform.forward;
                    right = m_Player.m_Camera.transform.right;
                }

                moveDirection = vertical * forward + horizontal * right;

                // With no stick input the facing direction stands in, so m_MoveDirection is never
                // zero, and target switching is turned off until the stick moves again.
                if (moveDirection == Vector3.zero)
                {
                    moveDirection = transform.forward;
                    m_ChangeTarget = false;
                }

                moveDirection.y = 0;

                m_MoveDirection = moveDirection.normalized;

                // Example: a stick swung from forward to right turns the direction by 90 degrees,
                // which is over 30, so the next AttackStartEvent will look for a new target.
                float dirChange = Vector3.Angle(m_PrevMoveDirection, m_MoveDirection);
                if (dirChange > CHANGE_TARGET_ANGLE_BUFFER)
                {
                    m_ChangeTarget = true;
                }

                m_PrevMoveDirection = m_MoveDirection;

                bool blockHit = false;
                if (!dive && !m_Player.character.isDiving)
                {

                    // Blocking is cleared every frame and only set again below. The block started
                    // by BlockFuntion therefore lasts until this pass next runs without a dive.
                    m_Player.animator.SetBool(HashIDs.BlockBool, false);

                    #region attack

                    if (block && m_Player.character.isOnGround)
                    {
                        if (m_Attack_combo_started)
                        {
                            _attack_combo_end();
                        }

                        blockHit = true;

                        if (m_PrimaryTargetNPC != null)
                        {
                            forcedForwardDir = m_Direction2target;
                        }
                    }


                    // Gun cycle: while gunReLoad is under gunReloadTime and no reload is running,
                    // the firing stick drives the firing bool, shows the gun and fires. Once the
                    // counter reaches the limit, a reload starts a single time: muzzle off,
                    // AllowReLoad on, firing sound muted, reload trigger and sound. GunReload
                    // later resets both.
                    if (!blockHit && !takingHit)
                    {

                        if (fireController.gunReLoad < fireController.gunReloadTime && fireController.AllowReLoad == false)
                        {
                            m_Player.animator.SetBool(HashIDs.firing, firing);

                            if (firing)
                            {
                                gun.SetActive(true);
                                fireController.fireBullets();
                            }
                            else
                            {
                                gun.SetActive(false);
                            }

                        }
                        else if (fireController.AllowReLoad == false)
                        {
                            fireController.DisbaleGunMuzzle();
                            fireController.AllowReLoad = true;
                            fireController.firingSound.mute = true;
                            m_Player.animator.SetTrigger("gunReload");
                            fireController.gunReloadSound.Play();

                        }
                    }

                    // Each combo method starts only when its attack argument is true, and this
                    // pass passes the local attack flag, which it never sets. Combos therefore
                    // start from the public button methods.
                    if (!blockHit && !takingHit)
                    {
                        m_Player.animator.SetBool(HashIDs.BlockBool, false);
                        _attackCombo(attack);
                        _attackCombo2(attack);
                        _attackCombo3(attack);
                        _attackCombo4(attack);
                    }
                    else
                    {
                        m_Player.animator.SetBool(HashIDs.BlockBool, true);
                        m_Player.animator.SetBool(HashIDs.Attack1Bool, false);
                        m_Player.animator.SetBool(HashIDs.Attack2Bool, false);
                        m_Player.animator.SetBool(HashIDs.Attack3Bool, false);
                        m_Player.animator.SetBool(HashIDs.Attack4Bool, false);


                        // A block or hit reaction cancels the chain, so the next AttackStartEvent
                        // stops the attack.
                        m_BreakCombo = true;
                        m_Attack_combo_started = false;
                    }
                    #endregion attack
                }

                // Jumping is refused during a hit reaction; crouch is held, not pressed.
                jump = Input.GetButtonDown("Jump") && !takingHit;
                crouch = Input.GetButton("Crouch");

                // can't move at the time of special attack
                if (m_Attack_combo_started)
                {
                    horizontal = 0f;
                    vertical = 0f;
                }

                if (blockHit || takingHit)
                {
                    forcedForwardDir = transform.forward;
                }
            }

            // Without the lunge, the player is turned toward the kept target during a combo
            // instead, but only while the stick has not swung enough to switch targets.
            if (!enableJumpToTarget)
            {
                if (m_Attack_combo_started && !m_ChangeTarget && m_PrimaryTargetNPC != null)
                {
                    m_Player.character.turnTransformToDirection(m_Direction2target);
                }
            }

            m_Player.character.moveSpeedMultiplier = m_Stats.move_speed;
            // Blocking, hit reactions and combos lock both trigger use and movement.
            bool canMove = !block && !takingHit && !m_Attack_combo_started;
            bool use = Input.GetButton("Use") && canMove;
            m_Player.triggers.update(horizontal, vertical, use, jump, canMove);

            canControl = true;
            // forcedForwardDir, when set, fixes the facing: toward the target while blocking, or
            // the current forward during a block or a hit.
            m_Player.control(horizontal, vertical, jump, canControl, dive, crouch, forcedForwardDir, m_MoveDirection);




            // Aiming overrides facing while the firing stick is held, blending 10 * deltaTime of
            // the way each frame.
            if(firing == true)
            {
                // The two negations cancel, so the look direction is the firing stick in world
                // axes. Example: the stick pushed right, (1, 0), turns the player toward +X.
                Vector3 lookPos = new Vector3(0,0,0) - (new Vector3(firingHorizontal, 0, firingVertical));
                Quaternion rotation = Quaternion.LookRotation(lookPos * -1);
                transform.rotation = Quaternion.Lerp(transform.rotation, rotation, 10 * Time.deltaTime);
            }    

        }

        /// <summary>
        /// Ends a reload: the shot counter restarts, firing is allowed again and the muzzle comes
        /// back after a delay handled by FireController.
        /// </summary>
        public void GunReload()
        {
            fireController.gunReLoad = 0;
            fireController.AllowReLoad = false;
            fireController.EnableGunMuzzleAfterDelay();
        }

        /// <summary>
        /// Only runs when the grenade bar is empty. It fills the bar, disables the button and
        /// starts the throw animation; Update drains the bar from gernadeTime over 30 seconds.
        /// </summary>
        public void ThrowGernade()
        {
            if (superMoveFillerGernade.Value == 0)
            {
                gernadeButton.enabled = false;

                //reset to max value. ...
                superMoveFillerGernade.Value = 1;

                m_Player.animator.SetBool(HashIDs.Gernade, true);


                gernadeTime = Time.time;
            }
        }

        /// <summary>
        /// Starts a knife throw when the bar is empty and no throw is in progress. The bar is
        /// filled and ThrowKnifeFiller drains it over 10 seconds, then releases the lock.
        /// </summary>
        public void ThrowKnifeAnimation()
        {
            if (throwKnife.Value == 0 && throwKnifeLock == false)
            {

                throwKnifeLock = true;


                throwKnifeButton.enabled = false;
                //reset to max value. ...
                throwKnife.Value = 1;


                m_Player.animator.SetBool(HashIDs.Knife, true);

                knifeTime = Time.time;

                StartCoroutine(ThrowKnifeFiller());

            }
        }

        /// <summary>
        /// Picks knifeTarget first, so the throw below can aim at whichever enemy was selected, or
        /// none.
        /// </summary>
        public void ThrowKnife()
        {
            //check for target enemy in range


            CheckEnemyInFront();

            playerThrowKnife.ThrowKnife();





        }

        /// <summary>
        /// Example: 4 seconds after knifeTime the bar reads 1 - 4/10 = 0.6. The loop ends once the
        /// value is no longer above zero.
        /// </summary>
        IEnumerator ThrowKnifeFiller()
        {
            while (throwKnife.Value > 0)
            {
                yield return new WaitForEndOfFrame();

                float filler = 1 - ((Time.time - knifeTime) / (CHANGE_TARGET_ANGLE_BUFFER / 3));

                throwKnife.Value = filler;
            }

            // Waits one more frame before the lock is released, after the bar has reached its end.
            yield return new WaitForEndOfFrame();

            throwKnifeLock = false;

        }

        /// <summary>
        /// Chooses knifeTarget from CheckEnemyInRange's lists: a ray is cast toward the first
        /// listed enemy, both lists are emptied afterwards, and knifeTarget is null when the list
        /// was empty.
        /// </summary>
        public void CheckEnemyInFront()
        {

            if (checkEnemyInRange.enemiestList.Count > 0)
            {

                //Ignore all other layers, only interested in layers 0, 3 and 4 ....
                layer = 1 << 4 | 1 << 3 | 1 << 0;
                RaycastHit hit;

                // Does the ray intersect any objects excluding the player layer
                if (Physics.Raycast(playerThrowKnife.transform.position, checkEnemyInRange.enemiesGameObjectList[0].transform.position - playerThrowKnife.transform.position, out hit, Mathf.Infinity, layer))
                {
                    // The ray reached an NPC: it becomes the target, and the lists are emptied at
                    // once so the assignment further down does not run.
                    if (hit.collider.gameObject.tag.Equals("NPC"))
                    {
                        // Retagged objects are no longer found by the NPC tag searches in
                        // SpecialAttack and UnFreezeEnemies.
                        hit.collider.gameObject.tag = "Untagged";
                        //get the closest object on path..
                        knifeTarget = checkEnemyInRange.enemiesGameObjectList[0];

                        checkEnemyInRange.enemiestList.Clear();
                        checkEnemyInRange.enemiesGameObjectList.Clear();

                    }
                    else
                    {
                        knifeTarget = null;
                    }






                }
                // On a miss the hit struct keeps its default, so collider is null and nothing is
                // retagged. On a hit, whatever the ray struck loses its tag, NPC or not.
                if (hit.collider != null)
                {
                    hit.collider.gameObject.tag = "Untagged";
                }
                //get the closest object on path..

                if (checkEnemyInRange.enemiesGameObjectList.Count > 0)
                {
                    // Reached with a non-empty list only when the ray did not empty it, that is on
                    // a miss or a non-NPC hit. Then the first listed enemy becomes the target
                    // anyway.
                    knifeTarget = checkEnemyInRange.enemiesGameObjectList[0];
                }

                checkEnemyInRange.enemiestList.Clear();
                checkEnemyInRange.enemiesGameObjectList.Clear();



            }
            else
            {
                knifeTarget = null;

            }



        }

        /// <summary>
        /// Button entry points: punch, kick, special and bat map to combos 1, 2, 3 and 4. Each
        /// still needs the player on the ground and no combo running.
        /// </summary>
        public void HitPunch()
        {
            _attackCombo(true);
        }

        public void HitKick()
        {
            _attackCombo2(true);
        }

        /// <summary>
        /// Invoked by name from SpecialAttack half a second after the freeze. Every object still
        /// tagged NPC must carry an Animator.
        /// </summary>
        public void UnFreezeEnemies()
        {
            GameObject[] allEnemy = GameObject.FindGameObjectsWithTag("NPC"
                );

            foreach (GameObject enemy in allEnemy)
            {

                enemy.GetComponent<Animator>().enabled = true;

            }
        }
        /// <summary>
        /// The freeze of every NPC-tagged object, and the clearing of its blocking, happens before
        /// the cooldown check, so it runs on every press even while the bar is still refilling.
        /// </summary>
        public void SpecialAttack()
        {

            //freez all nearest aggresive enemies... lets do it manually
            GameObject[] allEnemy = GameObject.FindGameObjectsWithTag("NPC"
                );

            foreach (GameObject enemy in allEnemy)
            {
                enemy.GetComponent<Animator>().enabled = false;
                enemy.GetComponent<NPCScript>().m_Blocking = false;

            }
            Invoke("UnFreezeEnemies", 0.5f);
            // Combo 3 and the 30-second cooldown only start when the bar is empty; time is the
            // start point Update drains from.
            if (superMoveFiller.Value == 0)
            {
                SuperButton.enabled = false;

                //reset to max value. ...
                superMoveFiller.Value = 1;

                _attackCombo3(true);

                time = Time.time;

            }
        }

        public void BatAttack()
        {

            _attackCombo4(true);
        }

        /// <summary>
        /// A block started from the UI plays the block reaction straight away; the block bool lasts
        /// until the next _controlPlayer pass clears it.
        /// </summary>
        public void Block()
        {
            BlockFuntion(true);
        }

        /// <summary>
        /// Lunges to stand distanceToTarget short of the target. Example: target at (5, 0, 0),
        /// direction (1, 0, 0) and distance 1.5 give a stop point of (3.5, 0, 0), reached in 0.135
        /// seconds while facing the target.
        /// </summary>
        void _jumpToTarget()
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (m_PrimaryTargetNPC == null)
            {
                return;
            }

            Vector3 pos = m_PrimaryTargetNPC.position - m_Direction2target * distanceToTarget;
            Quaternion rot = Quaternion.LookRotation(m_Direction2target);
            float dur = 0.135f;
            m_Player.character.lerpToTransform(pos, rot, dur, dur, 0f, false, true);
        }

        /// <summary>
        /// Finds the NPC to attack in two passes and stores the direction to it in
        /// m_Direction2target. Returns null when nothing qualifies, so callers must handle a null
        /// target.
        /// </summary>
        NPCScript _getPrimaryTarget()
        {
            if (!attackSweepBody)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return null;
            }

            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return null;
            }

            NPCScript targetScript = null;
            Vector3 attackPos = attackSweepBody.position;
            Vector3 rayDir = m_MoveDirection;

            Ray ray = new Ray(attackPos, rayDir);
            float radius = m_Player.character.capsule.radius;
            // The sweep starts one capsule radius ahead along the move direction, in front of the
            // player's own body.
            ray.origin = attackPos + m_MoveDirection * radius;

            RaycastHit hit;

            int layerMask = LayerMask.GetMask("NPCLayer");
            // Lunging allows targets out to attack_jump_distance; without it only NPCs within
            // weapon reach are considered.
            float sweepReach = attack_jump_distance;
            if (!enableJumpToTarget)
            {
                sweepReach = m_Stats.weapon_reach;
            }

            // First pass: among NPCs hit by the sphere sweep on NPCLayer, the nearest one still
            // animated and with a clear path wins. Squared distance is enough because only the
            // order matters.
            RaycastHit[] hits = Physics.SphereCastAll(ray, radius, sweepReach, layerMask);
            float minDist = float.MaxValue;


            for (int i = 0; i < hits.Length; ++i)
            {
                hit = hits[i];
                NPCScript s = hit.collider.GetComponent<NPCScript>();

                if (s)
                {
                    if (s.ragdollState != RagdollManager.RagdollState.Animated)
                    {
                        continue;
                    }

                    Vector3 direction = s.position - transform.position;

                    bool pathBlocked = _sweepTest(direction);
                    if (pathBlocked)
                    {
                        continue;
                    }

                    float dist = direction.sqrMagnitude;
                    if (dist < minDist)
                    {
                        targetScript = s;
                        minDist = dist;
                    }
                }
            }

            // Second pass, only when the sweep found none: every NPC the manager knows, within
            // reach and inside the attack cone, ranked by smallest angle, so the one most directly
            // ahead wins over a nearer one off to the side.
            if (!targetScript)
            {
                float minAngle = float.MaxValue;
                for (int i = 0; i < m_NpcMan.npcs.Length; ++i)
                {
                    NPCScript s = m_NpcMan.npcs[i];
                    // Inactive NPCs are skipped with a warning on every search.
                    if (!s.gameObject.activeSelf)
                    {
                        Debug.LogWarning("object not active: " + s.name);
                        continue;
                    }

                    if (s.ragdollState != RagdollManager.RagdollState.Animated)
                    {
                        continue;
                    }

                    Vector3 direction = s.position - transform.position;
                    float scalarDirection = direction.magnitude;
                    // Example: with reach 10, an NPC 12 units away is skipped before its angle is
                    // even measured.
                    if (sweepReach < scalarDirection)
                    {
                        continue;
                    }

                    float angle = Vector3.Angle(m_MoveDirection, direction);
                    if (angle >= attack_jump_angle)
                    {
                        continue;
                    }

                    bool pathBlocked = _sweepTest(direction);
                    if (pathBlocked)
                    {
                        continue;
                    }

                    if (angle < minAngle)
                    {
                        targetScript = s;
                        minAngle = angle;
                    }
                }
            }


            if (targetScript)
            {
                m_Direction2target = targetScript.position - transform.position;
                m_Direction2target.y = 0f;
                m_Direction2target.Normalize();
            }

            return targetScript;
        }

        /// <summary>
        /// Same two-pass search as _getPrimaryTarget, except that dead NPCs are skipped in both
        /// passes and the fallback only looks at NPCs in the manager's current guard zones.
        /// </summary>
        NPCScript _getPrimaryTargetInZone()
        {
            if (!attackSweepBody)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return null;
            }

            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return null;
            }

            NPCScript targetScript = null;
            Vector3 attackPos = attackSweepBody.position;
            Vector3 rayDir = m_MoveDirection;

            Ray ray = new Ray(attackPos, rayDir);
            float radius = m_Player.character.capsule.radius;
            ray.origin = attackPos + m_MoveDirection * radius;

            RaycastHit hit;

            int layerMask = LayerMask.GetMask("NPCLayer");
            float sweepReach = attack_jump_distance;
            if (!enableJumpToTarget)
            {
                sweepReach = m_Stats.weapon_reach;
            }

            RaycastHit[] hits = Physics.SphereCastAll(ray, radius, sweepReach, layerMask);
            float minDist = float.MaxValue;


            for (int i = 0; i < hits.Length; ++i)
            {
                hit = hits[i];
                NPCScript s = hit.collider.GetComponent<NPCScript>();

                if (s)
                {
                    if (s.ragdollState != RagdollManager.RagdollState.Animated)
                    {
                        continue;
                    }

                    if (s.isDead)
                    {
                        continue;
                    }

                    Vector3 direction = s.position - transform.position;
                    float dist = direction.sqrMagnitude;

                    bool pathBlocked = _sweepTest(direction);
                    if (pathBlocked)
                    {
                        continue;
                    }

                    if (dist < minDist)
                    {
                        targetScript = s;
                        minDist = dist;
                    }
                }
            }

            if (!targetScript)
            {
                float minAngle = float.MaxValue;
                foreach (NPCGuardZone zone in m_NpcMan.currentZones)
                {
                    for (int i = 0; i < zone.npc_list.Count; ++i)
                    {
                        NPCScript s = zone.npc_list[i];

                        if (!s.gameObject.activeSelf)
                        {
                            Debug.LogWarning("object not active: " + s.name);
                            continue;
                        }

                        if (s.ragdollState != RagdollManager.RagdollState.Animated)
                        {
                            continue;
                        }

                        if (s.isDead)
                        {
                            continue;
                        }

                        // Check if this NPC is not too far.
                        Vector3 direction = s.position - transform.position;
                        float scalarDirection = direction.magnitude;
                        if (sweepReach < scalarDirection)
                        {
                            continue;
                        }

                        // Check if this NPC is ahead.
                        float angle = Vector3.Angle(m_MoveDirection, direction);
                        if (angle >= attack_jump_angle)
                        {
                            continue;
                        }

                        bool pathBlocked = _sweepTest(direction);
                        if (pathBlocked)
                        {
                            continue;
                        }

                        if (angle < minAngle)
                        {
                            targetScript = s;
                            minAngle = angle;
                        }
                    }
                }
            }


            if (targetScript)
            {
                m_Direction2target = targetScript.position - transform.position;
                m_Direction2target.y = 0f;
                m_Direction2target.Normalize();
            }

            return targetScript;
        }

        /// <summary>
        /// Starts combo 1 (the AttackCombo state) when asked, on the ground and when no combo or
        /// combo-1 clip is already running. If one is already running, the press only keeps the
        /// chain alive.
        /// </summary>
        void _attackCombo(bool attack)
        {
            //character does the Jump to attack target...
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character.audioManager)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.animator)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            // The bool and the state name are both checked, so a press during the blend into the
            // clip, or after the bool was cleared, does not restart it.
            bool attacking = m_Player.animator.GetBool(HashIDs.Attack1Bool);

            if (attack && m_Player.character.isOnGround)
            {
                AnimatorStateInfo stateInfo = m_Player.animator.GetCurrentAnimatorStateInfo(0);
                bool playingComboAnimation = stateInfo.IsName("AttackCombo");

                if (!m_Attack_combo_started && !attacking && !playingComboAnimation)
                {
                    // A target that loses the player's attention gets an end notification so it
                    // can stop reacting.
                    ICharacterProperties prevTarget = m_PrimaryTargetNPC;

                    m_PrimaryTargetNPC = _getPrimaryTarget();

                    if (m_PrimaryTargetNPC != prevTarget && prevTarget != null)
                    {
                        prevTarget.attack_end_notify(this, 1);
                    }

                    m_BreakCombo = false;

                    m_AttackStarted = true;

                    // Faces the stick direction at once; the lunge below may turn the player
                    // toward the target instead.
                    m_Player.character.turnTransformToDirection(m_MoveDirection);

                    //start....
                    m_Player.animator.SetBool(HashIDs.Attack1Bool, true);
                    m_Attack_combo_started = true;

                    // With a target found the player enters combat, and lunges if that is enabled;
                    // without one the attack swings at the air ahead.
                    if (m_PrimaryTargetNPC != null)
                    {
                        m_InCombat = true;
                        if (enableJumpToTarget)
                        {
                            _jumpToTarget();
                        }
                    }
                }
                else
                {
                    // Pressing again during a running combo clears the break flag, which the next
                    // AttackStartEvent reads to carry the chain on.
                    m_BreakCombo = false;
                }
            }
        }

        /// <summary>
        /// Launches the grenade itself, separate from ThrowGernade, which only starts the animation
        /// and cooldown.
        /// </summary>
        public void FireGernade()
        {

            gernadeThrow.fireGernade();
        }

        /// <summary>
        /// Same start logic as _attackCombo, with Attack2Bool and the KickAttack state.
        /// </summary>
        void _attackCombo2(bool attack)
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character.audioManager)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.animator)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            bool attacking = m_Player.animator.GetBool(HashIDs.Attack2Bool);

            if (attack && m_Player.character.isOnGround)
            {
                AnimatorStateInfo stateInfo = m_Player.animator.GetCurrentAnimatorStateInfo(0);
                bool playingComboAnimation = stateInfo.IsName("KickAttack");

                if (!m_Attack_combo_started && !attacking && !playingComboAnimation)
                {
                    ICharacterProperties prevTarget = m_PrimaryTargetNPC;

                    m_PrimaryTargetNPC = _getPrimaryTarget();

                    if (m_PrimaryTargetNPC != prevTarget && prevTarget != null)
                    {
                        prevTarget.attack_end_notify(this, 1);
                    }

                    m_BreakCombo = false;

                    m_AttackStarted = true;

                    m_Player.character.turnTransformToDirection(m_MoveDirection);

                    //start....
                    m_Player.animator.SetBool(HashIDs.Attack2Bool, true);
                    m_Attack_combo_started = true;

                    if (m_PrimaryTargetNPC != null)
                    {
                        m_InCombat = true;
                        if (enableJumpToTarget)
                        {
                            _jumpToTarget();
                        }
                    }
                }
                else
                {
                    m_BreakCombo = false;
                }
            }
        }

        /// <summary>
        /// Same start logic as _attackCombo, with Attack3Bool and the SpecialAttack state;
        /// SpecialAttack calls it only when its cooldown bar is empty.
        /// </summary>
        void _attackCombo3(bool attack)
        {
            //character does the Jump to attack target...
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character.audioManager)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.animator)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            bool attacking = m_Player.animator.GetBool(HashIDs.Attack3Bool);

            if (attack && m_Player.character.isOnGround)
            {
                AnimatorStateInfo stateInfo = m_Player.animator.GetCurrentAnimatorStateInfo(0);
                bool playingComboAnimation = stateInfo.IsName("SpecialAttack");

                if (!m_Attack_combo_started && !attacking && !playingComboAnimation)
                {
                    ICharacterProperties prevTarget = m_PrimaryTargetNPC;

                    m_PrimaryTargetNPC = _getPrimaryTarget();

                    if (m_PrimaryTargetNPC != prevTarget && prevTarget != null)
                    {
                        prevTarget.attack_end_notify(this, 1);
                    }

                    m_BreakCombo = false;

                    m_AttackStarted = true;

                    m_Player.character.turnTransformToDirection(m_MoveDirection);

                    //start....
                    m_Player.animator.SetBool(HashIDs.Attack3Bool, true);
                    m_Attack_combo_started = true;

                    if (m_PrimaryTargetNPC != null)
                    {
                        m_InCombat = true;
                        if (enableJumpToTarget)
                        {
                            _jumpToTarget();
                        }
                    }
                }
                else
                {
                    m_BreakCombo = false;
                }
            }
        }

        /// <summary>
        /// Same start logic as _attackCombo, with Attack4Bool and the AttackWithBat state.
        /// </summary>
        void _attackCombo4(bool attack)
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character.audioManager)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.animator)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            bool attacking = m_Player.animator.GetBool(HashIDs.Attack4Bool);

            if (attack && m_Player.character.isOnGround)
            {
                AnimatorStateInfo stateInfo = m_Player.animator.GetCurrentAnimatorStateInfo(0);
                bool playingComboAnimation = stateInfo.IsName("AttackWithBat");

                if (!m_Attack_combo_started && !attacking && !playingComboAnimation)
                {
                    ICharacterProperties prevTarget = m_PrimaryTargetNPC;

                    m_PrimaryTargetNPC = _getPrimaryTarget();

                    if (m_PrimaryTargetNPC != prevTarget && prevTarget != null)
                    {
                        prevTarget.attack_end_notify(this, 1);
                    }

                    m_BreakCombo = false;

                    m_AttackStarted = true;

                    m_Player.character.turnTransformToDirection(m_MoveDirection);

                    //start....
                    m_Player.animator.SetBool(HashIDs.Attack4Bool, true);
                    m_Attack_combo_started = true;

                    if (m_PrimaryTargetNPC != null)
                    {
                        m_InCombat = true;
                        if (enableJumpToTarget)
                        {
                            _jumpToTarget();
                        }
                    }
                }
                else
                {
                    m_BreakCombo = false;
                }
            }
        }

        /// <summary>
        /// Plays a block with a fixed hit type of 1: block bool, block sound and the BlockHit1
        /// state, falling back to BlockHit0. Whatever value is passed in makes no difference.
        /// </summary>
        void BlockFuntion(bool attack)
        {
            int hitType = 1;


            m_Player.animator.SetBool(HashIDs.BlockBool, true);
            m_AudioMan.playAttackBlockSound();

            string stateName = "BlockHit" + hitType;
            int stateHash = Animator.StringToHash(stateName);

            if (m_Player.animator.HasState(0, stateHash))
            {
                m_Player.animator.CrossFade(stateHash, 0f);
            }
            else
            {
                Debug.LogWarning("state '" + stateName + "' dont exist");
                m_Player.animator.CrossFade("BlockHit0", 0f);
            }


        }

        /// <summary>
        /// Returns true when the attack sweep body, moved along direction for its full length plus
        /// 0.1, would hit a non-trigger collider on the way. Example: a target 4 units away is
        /// tested over 4.1 units.
        /// </summary>
        bool _sweepTest(Vector3 direction)
        {
            if (!attackSweepBody)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return false;
            }

            bool blocked = false;

            RaycastHit hit;
            float scalarDirection = direction.magnitude;
            if (attackSweepBody.SweepTest(direction.normalized, out hit, scalarDirection + 0.1f, QueryTriggerInteraction.Ignore))
            {
                blocked = true;
            }

            return blocked;
        }

        /// <summary>
        /// Restores normal movement after a ledge: leg IK, head look IK and strafing as configured,
        /// and the camera stops adding rotation. Also installed as the triggers' OnBreakLedge
        /// callback.
        /// </summary>
        void _breakFromLedge()
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (m_Player.legsIK)
            {
                m_Player.legsIK.enabled = true;
            }

            if (m_Player.lookTowardsCamera)
            {
                m_Player.character.setIKMode(TPCharacter.IKMode.Head);
            }

            if (m_Player.strafing)
            {
                m_Player.character.setMoveMode(TPCharacter.MovingMode.Strafe);
            }

            m_Player.m_Camera.additiveRotation = false;
        }

        //animation events callbacks:
        void _attack_combo_end()
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.animator)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }


            // Every NPC touched during the combo, the primary target and those in the hit cone, is
            // told the attack ended, using the last attack index.
            if (m_PrimaryTargetNPC != null)
            {
                m_PrimaryTargetNPC.attack_end_notify(this, m_CurrentAttack);
            }

            foreach (ICharacterProperties n in m_NpcsInRange)
            {
                n.attack_end_notify(this, m_CurrentAttack);
            }

            m_NpcsInRange.Clear();
            m_InCombat = false;

            // The grenade and knife bools are cleared here as well, so ending a combo also resets
            // the throw animations.
            m_Player.animator.SetBool(HashIDs.Attack1Bool, false);
            m_Player.animator.SetBool(HashIDs.Attack2Bool, false);
            m_Player.animator.SetBool(HashIDs.Attack3Bool, false);
            m_Player.animator.SetBool(HashIDs.Attack4Bool, false);
            m_Player.animator.SetBool(HashIDs.Gernade, false);
            m_Player.animator.SetBool(HashIDs.Knife, false);

            m_BreakCombo = true;
            m_Attack_combo_started = false;
            m_AttackStarted = false;

            m_PrimaryTargetNPC = null;
        }

        /// <summary>
        /// Runs every frame. While the animator's pJump is negative and the player is higher above
        /// ground than fallDieHeight, it arms a one-shot landing callback.
        /// </summary>
        void _fallToDeathCheck()
        {
            float pJump = m_Player.animator.GetFloat("pJump");
            if (pJump < 0f)
            {
                if (m_Player.character.distanceFromGround > fallDieHeight)
                {
                    // The callback sets health to zero, ragdolls and then removes itself. Once
                    // armed it fires on the next landing even if the height drops below the limit
                    // first.
                    m_Player.character.OnLand = () =>
                    {
                        m_Stats.health = 0;
                        startRagdoll();
                        m_Player.character.OnLand = null;
                    };
                }
            }
        }

        /// <summary>
        /// Animation event at the end of an attack clip; it does the full combo reset.
        /// </summary>
        void AttackComboEndEvent(AnimationEvent e)
        {
            _attack_combo_end();
        }

        /// <summary>
        /// Events from a clip blending in or out below 90 percent weight are ignored, so only the
        /// dominant clip switches physics off.
        /// </summary>
        void DisablePhysicsEvent(AnimationEvent e)
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (e.animatorClipInfo.weight < 0.9)
            {
                return;
            }

            m_Player.character.disablePhysics(true, true, true);
        }

        /// <summary>
        /// Animation event at the start of each attack in a chain. It either stops the chain, when
        /// no new press arrived since the previous start, or continues it with a possibly new
        /// target and a lunge.
        /// </summary>
        void AttackStartEvent(AnimationEvent e)
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.animator)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            // No press since the last start: all attack bools drop, the combo ends and every
            // touched NPC is notified. This path leaves the target set and m_BreakCombo true.
            if (m_BreakCombo)
            {
                m_Player.animator.SetBool(HashIDs.Attack1Bool, false);
                m_Player.animator.SetBool(HashIDs.Attack2Bool, false);
                m_Player.animator.SetBool(HashIDs.Attack3Bool, false);
                m_Player.animator.SetBool(HashIDs.Attack4Bool, false);

                m_Attack_combo_started = false;
                m_InCombat = false;
                if (m_PrimaryTargetNPC != null)
                {
                    m_PrimaryTargetNPC.attack_end_notify(this, 1);
                }

                // The primary target was notified just above with type 1, so it is skipped here.
                foreach (ICharacterProperties n in m_NpcsInRange)
                {
                    if (m_PrimaryTargetNPC != n)
                    {
                        n.attack_end_notify(this, m_CurrentAttack);
                    }
                }

                m_NpcsInRange.Clear();
                return;
            }

            // Re-armed at once. The chain continues past the next start only if the player presses
            // again before it.
            m_BreakCombo = true;
            m_AttackStarted = true;

            // The event's int parameter tells which attack of the chain is starting; NPCs receive
            // it as the hit type.
            m_CurrentAttack = e.intParameter;

            ICharacterProperties prevTarget = m_PrimaryTargetNPC;

            // After a sharp stick turn, all current targets are released and a fresh search runs
            // in the new direction.
            if (m_ChangeTarget)
            {
                if (m_PrimaryTargetNPC != null)
                {
                    m_PrimaryTargetNPC.attack_end_notify(this, m_CurrentAttack);
                }

                foreach (ICharacterProperties n in m_NpcsInRange)
                {
                    n.attack_end_notify(this, m_CurrentAttack);
                }
                m_NpcsInRange.Clear();

                m_PrimaryTargetNPC = _getPrimaryTarget();
            }

            // A changed target restarts the AttackCombo clip instantly; with a new non-null target
            // the chain is kept alive without another press.
            if (prevTarget != m_PrimaryTargetNPC)
            {
                m_Player.animator.CrossFade("AttackCombo", 0);

                if (m_PrimaryTargetNPC != null)
                {
                    m_BreakCombo = false;
                }
            }

            // Facing follows the stick first; the lunge only happens if the target sits inside the
            // cone, the path is clear and lunging is enabled.
            m_Player.character.turnTransformToDirection(m_MoveDirection);
            if (m_PrimaryTargetNPC != null)
            {
                bool pathBlocked = _sweepTest(m_Direction2target);
                bool targetInView = _targetInView(m_PrimaryTargetNPC, m_MoveDirection);

                if (targetInView && !pathBlocked && enableJumpToTarget)
                {
                    m_PrimaryTargetNPC.attack_start_notify(this, m_CurrentAttack);
                    _jumpToTarget();
                }
            }
        }

        /// <summary>
        /// Animation event for the hit frame of a punch. The primary target is hit first, then
        /// every other NPC in range and inside the event's angle; extra damage comes from the
        /// event's int parameter.
        /// </summary>
        void AttackHitEvent(AnimationEvent e)
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character.audioManager)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }


            // Only the first hit event after an attack start deals damage.
            if (!m_AttackStarted)
            {
                return;
            }

            m_AttackStarted = false;

            if (m_PrimaryTargetNPC != null)
            {
                // A target already at zero health is not struck again, but the cone sweep below
                // still runs.
                bool isDed = m_PrimaryTargetNPC.stats.health <= 0;
                if (!isDed)
                {
                    bool blocked = false;
                    int AdditionalAttackDamage = e.intParameter;
                    bool hit = m_PrimaryTargetNPC.attacked(this, m_CurrentAttack, AdditionalAttackDamage, ref blocked);
                    if (hit)
                    {
                        if (blocked)
                        {
                            m_PrimaryTargetNPC.audioManager.playAttackBlockSound();
                        }
                        else
                        {
                            m_AudioMan.playAttackHitSound();
                        }
                    }
                }
            }

            float hitAngle = e.floatParameter;
            Vector3 playerPos = transform.position;
            Vector3 playerDir = transform.forward;
            // Fills m_NpcsInRange with NPCs within weapon reach and inside hitAngle of the
            // player's facing. The list also decides who gets notified when the combo ends.
            m_NpcMan.CollectNpcsInRangeAngle(m_Stats.weapon_reach, hitAngle, playerPos, playerDir, m_NpcsInRange);
            foreach (ICharacterProperties n in m_NpcsInRange)
            {
                // The primary target was already struck above, so it is skipped to avoid a second
                // hit.
                if (n == m_PrimaryTargetNPC)
                {
                    continue;
                }

                Vector3 direction = n.position - transform.position;
                // An NPC behind an obstacle is in the cone but is not struck.
                bool pathBlocked = _sweepTest(direction);
                if (pathBlocked)
                {
                    continue;
                }

                bool blocked = false;
                int AdditionalAttackDamage = e.intParameter;
                bool hit = n.attacked(this, m_CurrentAttack, AdditionalAttackDamage, ref blocked);
                // The block or hit sound plays only for NPCs that survive the hit.
                if (hit && !n.isDead)
                {
                    if (blocked)
                    {
                        n.audioManager.playAttackBlockSound();
                    }
                    else
                    {
                        m_AudioMan.playAttackHitSound();
                    }
                }
            }

            // The swing sound plays on every hit event that passed the gate, whether or not
            // anything was struck.
            m_AudioMan.playAttack1Sound();
        }

        //animation events callbacks:
        void AttackWithBatHitEvent(AnimationEvent e)
        {

            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character.audioManager)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }


            if (!m_AttackStarted)
            {
                return;
            }

            m_AttackStarted = false;

            if (m_PrimaryTargetNPC != null)
            {
                bool isDed = m_PrimaryTargetNPC.stats.health <= 0;
                if (!isDed)
                {
                    bool blocked = false;
                    int AdditionalAttackDamage = e.intParameter;
                    bool hit = m_PrimaryTargetNPC.attacked(this, m_CurrentAttack, AdditionalAttackDamage, ref blocked);
                    if (hit)
                    {
                        if (blocked)
                        {
                            m_PrimaryTargetNPC.audioManager.playAttackBlockSound();
                        }
                        else
                        {
                            // The bat version is identical to AttackHitEvent apart from its
                            // unblocked hit sound.
                            m_AudioMan.PlayBatHitSound();
                        }
                    }
                }
            }

            float hitAngle = e.floatParameter;
            Vector3 playerPos = transform.position;
            Vector3 playerDir = transform.forward;
            m_NpcMan.CollectNpcsInRangeAngle(m_Stats.weapon_reach, hitAngle, playerPos, playerDir, m_NpcsInRange);
            foreach (ICharacterProperties n in m_NpcsInRange)
            {
                if (n == m_PrimaryTargetNPC)
                {
                    continue;
                }

                Vector3 direction = n.position - transform.position;
                bool pathBlocked = _sweepTest(direction);
                if (pathBlocked)
                {
                    continue;
                }

                bool blocked = false;
                int AdditionalAttackDamage = e.intParameter;
                bool hit = n.attacked(this, m_CurrentAttack, AdditionalAttackDamage, ref blocked);
                if (hit && !n.isDead)
                {
                    if (blocked)
                    {
                        n.audioManager.playAttackBlockSound();
                    }
                    else
                    {
                        m_AudioMan.PlayBatHitSound();
                    }
                }
            }

            m_AudioMan.playAttack1Sound();
        }

        /// <summary>
        /// Animation event for kick hits. It follows AttackHitEvent step by step and only swaps the
        /// unblocked hit sound for the kick sound.
        /// </summary>
        void AttackWithKickHitEvent(AnimationEvent e)
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.character.audioManager)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }


            if (!m_AttackStarted)
            {
                return;
            }

            m_AttackStarted = false;

            if (m_PrimaryTargetNPC != null)
            {
                bool isDed = m_PrimaryTargetNPC.stats.health <= 0;
                if (!isDed)
                {
                    bool blocked = false;
                    int AdditionalAttackDamage = e.intParameter;
                    bool hit = m_PrimaryTargetNPC.attacked(this, m_CurrentAttack, AdditionalAttackDamage, ref blocked);
                    if (hit)
                    {
                        if (blocked)
                        {
                            m_PrimaryTargetNPC.audioManager.playAttackBlockSound();
                        }
                        else
                        {
                            m_AudioMan.PlayKickSound();
                        }
                    }
                }
            }

            float hitAngle = e.floatParameter;
            Vector3 playerPos = transform.position;
            Vector3 playerDir = transform.forward;
            m_NpcMan.CollectNpcsInRangeAngle(m_Stats.weapon_reach, hitAngle, playerPos, playerDir, m_NpcsInRange);
            foreach (ICharacterProperties n in m_NpcsInRange)
            {
                if (n == m_PrimaryTargetNPC)
                {
                    continue;
                }

                Vector3 direction = n.position - transform.position;
                bool pathBlocked = _sweepTest(direction);
                if (pathBlocked)
                {
                    continue;
                }

                bool blocked = false;
                int AdditionalAttackDamage = e.intParameter;
                bool hit = n.attacked(this, m_CurrentAttack, AdditionalAttackDamage, ref blocked);
                if (hit && !n.isDead)
                {
                    if (blocked)
                    {
                        n.audioManager.playAttackBlockSound();
                    }
                    else
                    {
                        m_AudioMan.PlayKickSound();
                    }
                }
            }

            m_AudioMan.playAttack1Sound();
        }

        /// <summary>
        /// Animation event that ragdolls the player. Like DisablePhysicsEvent, it ignores clips
        /// under 90 percent blend weight.
        /// </summary>
        void StartRagdollEvent(AnimationEvent e)
        {
            if (!m_Player)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.animator)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            if (!m_Player.ragdoll)
            {
                Debug.LogError("object cannot be null. < " + ToString() + ">");
                return;
            }

            // Without this check, a clip that is only fading in or out would ragdoll the player.
            if (e.animatorClipInfo.weight < 0.9)
            {
                return;
            }

            startRagdoll();
        }

        /// <summary>
        /// Animation event at the end of a dive roll: input and head look IK come back, and any
        /// combo is ended.
        /// </summary>
        void OnDiveRollEndEvent(AnimationEvent e)
        {
            m_Player.disableInput = false;

            if (m_Player.lookTowardsCamera)
            {
                m_Player.character.setIKMode(TPCharacter.IKMode.Head);
            }

            _attack_combo_end();
            // While crouching, the camera target and move mode are left as they are; otherwise the
            // camera retargets over one second and strafing resumes if configured.
            if (!m_Player.character.isCrouching)
            {
                m_Player.m_Camera.switchTargets(m_Player.m_Camera.Target, 1f);

                if (m_Player.strafing)
                {
                    m_Player.character.setMoveMode(TPCharacter.MovingMode.Strafe);
                }
            }
        }

        /// <summary>
        /// Explicit interface member: code holding an ICharacterProperties gets this component's
        /// own transform.
        /// </summary>
        Transform ICharacterProperties.transform
        {
            get
            {
                return this.transform;
            }
        }
    }
}
