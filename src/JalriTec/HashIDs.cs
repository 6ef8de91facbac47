/*
 * Turns the animator parameter names into int ids once, when the class is first used, so animator
 * calls can pass a cached int instead of hashing a string each time.
 */
using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// Hashes of the animator parameters.
    /// </summary>
    public static class HashIDs
    {
        /// <summary>
        /// Each string must match a parameter name in the Animator Controller exactly, case
        /// included; a misspelt name still hashes but refers to no parameter.
        /// </summary>
        public static readonly int ForwardFloat = Animator.StringToHash("Forward");
        public static readonly int SideFloat = Animator.StringToHash("Side");
        public static readonly int AttackSpeedFloat = Animator.StringToHash("AttackSpeed");
        public static readonly int OnGroundBool = Animator.StringToHash("OnGround");
        public static readonly int CrouchBool = Animator.StringToHash("Crouch");
        public static readonly int OnLedgeBool = Animator.StringToHash("OnLedge");
        public static readonly int BlockBool = Animator.StringToHash("Block");
        public static readonly int DiveRollBool = Animator.StringToHash("DiveRoll");
        public static readonly int Attack1Bool = Animator.StringToHash("Attack1");
        public static readonly int Attack2Bool = Animator.StringToHash("Attack2");
        public static readonly int Attack3Bool = Animator.StringToHash("Attack3");
        public static readonly int Attack4Bool = Animator.StringToHash("Attack4");
        /// <summary>
        /// The hashed text, spelt and cased as here, must match the controller; the field name does
        /// not matter.
        /// </summary>
        public static readonly int Gernade = Animator.StringToHash("Gernade");
        public static readonly int Knife = Animator.StringToHash("Knife");
        public static readonly int firing = Animator.StringToHash("firing");
    }
}
