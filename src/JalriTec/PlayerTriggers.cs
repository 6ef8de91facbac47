using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// The character's interactions with the level: hanging from ledges.
    /// </summary>
    public class PlayerTriggers : MonoBehaviour
    {
        public VoidFunc OnTriggerStart;
        public VoidFunc OnTriggerEnd;
        public VoidFunc OnBreakLedge;

        /// <summary>
        /// Lets go of the ledge the character hangs from, if any.
        /// </summary>
        public void breakFromLedge()
        {
            Animator animator = GetComponent<Animator>();
            if (!animator.GetBool(HashIDs.OnLedgeBool))
            {
                return;
            }

            animator.SetBool(HashIDs.OnLedgeBool, false);
            if (OnBreakLedge != null)
            {
                OnBreakLedge();
            }
        }

        /// <summary>
        /// Per-frame input for the interactions. A jump from a ledge lets go of it.
        /// </summary>
        public void update(float h, float v, bool use, bool jump, bool canMove)
        {
            if (jump)
            {
                breakFromLedge();
            }
        }
    }
}
