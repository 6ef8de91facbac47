using System.Collections.Generic;
using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// Knows the scene's NPCs, including those spawned after the scene loaded.
    /// </summary>
    public class NPCManager : MonoBehaviour
    {
        [Tooltip("Guard zones the player is in.")]
        public List<NPCGuardZone> currentZones = new List<NPCGuardZone>();

        public NPCScript[] npcs
        {
            get
            {
                return FindObjectsOfType<NPCScript>();
            }
        }

        /// <summary>
        /// Fills list afresh with the living NPCs within range of position and at most angle
        /// degrees off direction.
        /// </summary>
        public void CollectNpcsInRangeAngle(float range, float angle, Vector3 position, Vector3 direction, List<ICharacterProperties> list)
        {
            list.Clear();
            foreach (NPCScript npc in npcs)
            {
                Vector3 toNpc = npc.position - position;
                if (!npc.isDead && toNpc.magnitude <= range && Vector3.Angle(direction, toNpc) <= angle)
                {
                    list.Add(npc);
                }
            }
        }
    }
}
