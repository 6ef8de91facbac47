/*
 * Receives hits for an NPC fighter through ICharacterProperties, reading its state from the Stats,
 * RagdollManager and Animator on the same object. Every hit that leaves health at or below zero
 * kills it: death sound, a ragdoll that never blends back, and one kill on the HUD. Hits that
 * don't kill play an Animator reaction state picked by hit type and blocking.
 */
using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// An NPC fighter. Hits it does not block take its Stats.health; at zero it dies into
    /// ragdoll, stays down and counts a kill on the HUD.
    /// </summary>
    [RequireComponent(typeof(Stats), typeof(RagdollManager), typeof(Animator))]
    public class NPCScript : MonoBehaviour, ICharacterProperties
    {
        [Tooltip("While set, the NPC blocks the hits it gets.")]
        public bool m_Blocking = false;

        [Tooltip("Health a knife hit takes.")]
        public float knifeDamage = 50f;

        void Awake()
        {
            // A living NPC gets up after the ragdoll time; a dead one stays down.
            ragdoll.OnTimeEnd = delegate
            {
                // isDead is read when the ragdoll timer fires, not in Awake, so whatever health
                // the NPC has at that moment decides whether it gets up.
                if (!isDead)
                {
                    ragdoll.blendToMecanim();
                }
            };
        }

        public Stats stats
        {
            get
            {
                return GetComponent<Stats>();
            }
        }

        public RagdollManager ragdoll
        {
            get
            {
                return GetComponent<RagdollManager>();
            }
        }

        public RagdollManager.RagdollState ragdollState
        {
            get
            {
                return ragdoll.state;
            }
        }

        public bool isDead
        {
            get
            {
                // Zero already counts as dead: health 100 minus two knife hits of 50 gives 0.
                return stats.health <= 0;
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
                return GetComponent<AudioManagerGAME>();
            }
        }

        public bool attacked(ICharacterProperties attacker, int hitType, int perHitAdditionalDamage, ref bool blocking)
        {
            if (isDead)
            {
                // A dead NPC rejects the hit before any damage, sound or HUD call, so its death is
                // not counted again.
                return false;
            }

            // The ref parameter tells the attacker whether the hit was blocked, taken from
            // m_Blocking at the time of the hit.
            blocking = m_Blocking;
            // _tookHit reads isDead only after this call, so the health left here decides between
            // death and a reaction.
            GameUtils.CalculateDamage(this, attacker, blocking, perHitAdditionalDamage);
            // hitType picks the state: hitType 2 plays "TakeHit2", or "BlockHit2" while blocking.
            _tookHit(blocking ? "BlockHit" + hitType : "TakeHit" + hitType);
            return true;
        }

        public void EnemyHitWithKnife()
        {
            if (isDead)
            {
                return;
            }

            stats.health -= knifeDamage;
            // Knife hits ignore m_Blocking and always play the first hit reaction.
            _tookHit("TakeHit0");
        }

        void _tookHit(string reaction)
        {
            if (isDead)
            {
                if (audioManager)
                {
                    audioManager.PlayDeathSound();
                }
                ragdoll.startRagdoll();
                HudScript hud = FindObjectOfType<HudScript>();
                if (hud)
                {
                    hud.EnemyKilled();
                }
            }
            else
            {
                // A transition time of zero starts the reaction at once, cutting off the current
                // state.
                GetComponent<Animator>().CrossFade(reaction, 0f);
            }
        }

        /// <summary>
        /// Turns to face the attacker whose swing starts.
        /// </summary>
        public void attack_start_notify(ICharacterProperties attacker, int attackType)
        {
            Vector3 direction = attacker.position - position;
            direction.y = 0;
            // Direction is zero when the attacker stands on the same spot or straight above, and
            // LookRotation has no direction to face then.
            if (direction != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(direction);
            }
        }

        public void attack_end_notify(ICharacterProperties attacker, int attackType)
        {
        }
    }
}
