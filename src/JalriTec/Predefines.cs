using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// Physics materials the character switches between.
    /// </summary>
    [System.Serializable]
    public class Predefines
    {
        [Tooltip("Used while idle characters touch, so they slide off each other.")]
        public PhysicMaterial zeroFrictionMaterial;
    }
}
