/*
 * Keeps its game object alive across scene loads.
 */
using UnityEngine;

public class RewardedVideoController : MonoBehaviour {
	void Start () {
        
        DontDestroyOnLoad(gameObject);
    }
	
	void Update () {
		
	}
}
