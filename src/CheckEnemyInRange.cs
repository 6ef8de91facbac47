using System.Collections.Generic;
using UnityEngine;
using JalriTec;

/// <summary>
/// A trigger in front of the player that keeps the NPCs inside it, in the order they came in.
/// </summary>
public class CheckEnemyInRange : MonoBehaviour
{
    public List<NPCScript> enemiestList = new List<NPCScript>();
    public List<GameObject> enemiesGameObjectList = new List<GameObject>();

    void OnTriggerEnter(Collider other)
    {
        NPCScript npc = other.GetComponent<NPCScript>();
        if (npc && other.CompareTag("NPC") && !enemiestList.Contains(npc))
        {
            enemiestList.Add(npc);
            enemiesGameObjectList.Add(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        enemiestList.Remove(other.GetComponent<NPCScript>());
        enemiesGameObjectList.Remove(other.gameObject);
    }
}
