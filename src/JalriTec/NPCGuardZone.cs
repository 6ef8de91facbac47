using System.Collections.Generic;
using UnityEngine;

namespace JalriTec
{
    /// <summary>
    /// An area guarded by a group of NPCs.
    /// </summary>
    public class NPCGuardZone : MonoBehaviour
    {
        public List<NPCScript> npc_list = new List<NPCScript>();
    }
}
