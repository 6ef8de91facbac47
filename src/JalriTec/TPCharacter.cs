using System.Collections;
using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// The third-person character body: moves by its input as the animations' root motion
    /// would, turns, jumps, dive rolls and crouches, and keeps track of the ground.
    /// </summary>
    [RequireComponent(typeof(Rigidbody), typeof(CapsuleCollider), typeof(Animator))]
    public class TPCharacter : MonoBehaviour
    {
        public enum IKMode { None, Head }

        public enum MovingMode { Default, Strafe, Ledge }

        // Root motion speed of the run animation at full forward, in units per second.
        private const float RUN_SPEED = 4f;
        private const float JUMP_SPEED = 6f;
        // Degrees per second the character turns towards its facing direction.
        private const float TURN_SPEED = 540f;

        public Predefines physicsMaterials = new Predefines();

        public bool simulateRootMotion = true;
        public bool disableMove = false;
        public float moveSpeedMultiplier = 1f;

        [HideInInspector] public AudioManager audioManager;
        [HideInInspector] public Rigidbody rigidBody;
        [HideInInspector] public CapsuleCollider capsule;

        public VoidFunc OnLand;

        private Animator m_Animator;
        private IKMode m_IKMode = IKMode.None;
        private MovingMode m_MoveMode = MovingMode.Default;
        private float m_ForwardAmount;
        private bool m_IsOnGround = true;
        private bool m_IsCrouching;
        private float m_DistanceFromGround;
        // Floor level where no collider is found below: the height the character started at.
        private float m_FloorHeight;
        private Coroutine m_Lerp;
        private bool m_InputHeld;

        public float forwardAmount { get { return m_ForwardAmount; } }
        public bool isOnGround { get { return m_IsOnGround; } }
        public bool isCrouching { get { return m_IsCrouching; } }
        public MovingMode moveMode { get { return m_MoveMode; } }
        public float distanceFromGround { get { return m_DistanceFromGround; } }

        /// <summary>
        /// Diving while the dive roll animation plays.
        /// </summary>
        public bool isDiving
        {
            get
            {
                AnimatorStateInfo info = m_Animator.GetCurrentAnimatorStateInfo(0);
                return info.IsName("DiveRoll") && info.normalizedTime < 1f;
            }
        }

        public void initialize()
        {
            m_Animator = GetComponent<Animator>();
            rigidBody = GetComponent<Rigidbody>();
            capsule = GetComponent<CapsuleCollider>();
            audioManager = GetComponent<AudioManager>();
            // The character keeps its own gravity, so it lands where its ground check says.
            rigidBody.useGravity = false;
            m_FloorHeight = transform.position.y;
        }

        /// <summary>
        /// One frame of input: move is the world-space move wanted (length up to 1), facing the
        /// direction to turn to, if any.
        /// </summary>
        public void move(Vector3 move, bool jump, bool dive, bool crouch, Vector3? facing)
        {
            Vector3 local = transform.InverseTransformDirection(move);
            m_ForwardAmount = local.z;
            m_Animator.SetFloat(HashIDs.ForwardFloat, local.z);
            m_Animator.SetFloat(HashIDs.SideFloat, local.x);

            if (facing.HasValue && facing.Value != Vector3.zero)
            {
                Vector3 dir = facing.Value;
                dir.y = 0;
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(dir), TURN_SPEED * Time.deltaTime);
            }

            m_IsCrouching = crouch && m_IsOnGround;
            m_Animator.SetBool(HashIDs.CrouchBool, m_IsCrouching);

            if (dive && m_IsOnGround)
            {
                m_Animator.CrossFade("DiveRoll", 0.1f);
            }

            Vector3 velocity = rigidBody.velocity;
            velocity.x = 0;
            velocity.z = 0;
            if (simulateRootMotion && !disableMove && !m_InputHeld)
            {
                velocity += move * RUN_SPEED * moveSpeedMultiplier;
            }

            if (jump && m_IsOnGround && !m_IsCrouching)
            {
                velocity.y = JUMP_SPEED;
                m_IsOnGround = false;
            }

            rigidBody.velocity = velocity;
            _checkGround();
        }

        void _checkGround()
        {
            RaycastHit hit;
            float ground = m_FloorHeight;
            if (Physics.Raycast(transform.position + Vector3.up * 0.1f, Vector3.down, out hit, 100f))
            {
                ground = hit.point.y;
            }

            m_DistanceFromGround = transform.position.y - ground;
            Vector3 velocity = rigidBody.velocity;
            if (m_DistanceFromGround <= 0.01f && velocity.y <= 0)
            {
                transform.position = new Vector3(transform.position.x, ground, transform.position.z);
                velocity.y = 0;
                rigidBody.velocity = velocity;
                if (!m_IsOnGround)
                {
                    m_IsOnGround = true;
                    if (OnLand != null)
                    {
                        OnLand();
                    }
                }
            }
            else
            {
                m_IsOnGround = false;
                velocity.y += Physics.gravity.y * Time.deltaTime;
                rigidBody.velocity = velocity;
            }

            m_Animator.SetBool(HashIDs.OnGroundBool, m_IsOnGround);
            m_Animator.SetFloat("pJump", m_IsOnGround ? 0f : velocity.y);
        }

        public void setIKMode(IKMode mode)
        {
            m_IKMode = mode;
        }

        public void setMoveMode(MovingMode mode)
        {
            m_MoveMode = mode;
        }

        /// <summary>
        /// Puts material on the capsule; null gives it back the default material.
        /// </summary>
        public void overridePhysicMaterial(PhysicMaterial material)
        {
            capsule.material = material;
        }

        public void turnTransformToDirection(Vector3 direction)
        {
            direction.y = 0;
            if (direction != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(direction);
            }
        }

        /// <summary>
        /// Moves the character to pos over posTime seconds and turns it to rot over rotTime, after
        /// delay. Unless collide is set it passes through what is on the way; holdInput keeps
        /// input from moving it until it arrives.
        /// </summary>
        public void lerpToTransform(Vector3 pos, Quaternion rot, float posTime, float rotTime, float delay, bool collide, bool holdInput)
        {
            if (m_Lerp != null)
            {
                StopCoroutine(m_Lerp);
            }
            m_Lerp = StartCoroutine(_lerpTo(pos, rot, posTime, rotTime, delay, collide, holdInput));
        }

        IEnumerator _lerpTo(Vector3 pos, Quaternion rot, float posTime, float rotTime, float delay, bool collide, bool holdInput)
        {
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }

            rigidBody.detectCollisions = collide;
            m_InputHeld = holdInput;
            Vector3 startPos = transform.position;
            Quaternion startRot = transform.rotation;
            float t = 0f;
            while (t < posTime || t < rotTime)
            {
                t += Time.deltaTime;
                transform.position = Vector3.Lerp(startPos, pos, t / posTime);
                transform.rotation = Quaternion.Slerp(startRot, rot, t / rotTime);
                yield return null;
            }

            rigidBody.detectCollisions = true;
            m_InputHeld = false;
        }

        /// <summary>
        /// Makes the body kinematic, stops its collisions and/or turns the capsule off.
        /// </summary>
        public void disablePhysics(bool kinematic, bool noCollisions, bool noCapsule)
        {
            rigidBody.isKinematic = kinematic;
            rigidBody.detectCollisions = !noCollisions;
            capsule.enabled = !noCapsule;
        }
    }
}
