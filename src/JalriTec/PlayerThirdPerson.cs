using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// Drives the player's TPCharacter from input relative to the camera; the parts of the player
    /// are found by initialize().
    /// </summary>
    [RequireComponent(typeof(TPCharacter))]
    public class PlayerThirdPerson : MonoBehaviour
    {
        public delegate bool AttackedFunc(ICharacterProperties attacker, int hitType, int perHitAdditionalDamage, ref bool blocking);

        public delegate void AttackNotifyFunc(ICharacterProperties attacker, int attackType);

        [Tooltip("The head turns towards where the camera looks.")]
        public bool lookTowardsCamera = false;
        [Tooltip("The character faces the camera's direction and strafes.")]
        public bool strafing = false;
        [Tooltip("Foot placement IK of the legs, if the rig has one.")]
        public Behaviour legsIK;

        [HideInInspector] public bool disableInput = false;
        [HideInInspector] public PlayerCamera m_Camera;
        [HideInInspector] public TPCharacter character;
        [HideInInspector] public Animator animator;
        [HideInInspector] public RagdollManager ragdoll;
        [HideInInspector] public PlayerTriggers triggers;

        public AttackedFunc OnAttacked;
        public AttackNotifyFunc OnAttackStartNotify;
        public AttackNotifyFunc OnAttackEndNotify;

        public void initialize()
        {
            character = GetComponent<TPCharacter>();
            character.initialize();
            animator = GetComponent<Animator>();
            ragdoll = GetComponent<RagdollManager>();
            triggers = GetComponent<PlayerTriggers>();
            m_Camera = FindObjectOfType<PlayerCamera>();
            if (!m_Camera)
            {
                Debug.LogError("Cannot find object of type 'PlayerCamera' < " + ToString() + ">");
            }
        }

        public void noLookIK()
        {
            character.setIKMode(TPCharacter.IKMode.None);
        }

        /// <summary>
        /// One frame of control: h and v move relative to the camera; the character turns to
        /// forcedForward if given, else to moveDirection while moving (to the camera's direction
        /// when strafing).
        /// </summary>
        public void control(float h, float v, bool jump, bool canControl, bool dive, bool crouch, Vector3? forcedForward, Vector3 moveDirection)
        {
            if (disableInput || !canControl)
            {
                h = v = 0f;
                jump = dive = false;
            }

            Vector3 forward = Vector3.Scale(m_Camera.transform.forward, new Vector3(1, 0, 1)).normalized;
            Vector3 right = Vector3.Scale(m_Camera.transform.right, new Vector3(1, 0, 1)).normalized;
            Vector3 move = v * forward + h * right;
            if (move.magnitude > 1f)
            {
                move.Normalize();
            }

            Vector3? facing = forcedForward;
            if (!facing.HasValue && move != Vector3.zero)
            {
                facing = character.moveMode == TPCharacter.MovingMode.Strafe ? forward : moveDirection;
            }

            if (dive)
            {
                // Input comes back with the roll's end event.
                disableInput = true;
            }

            character.move(move, jump, dive, crouch, facing);
        }
    }
}
