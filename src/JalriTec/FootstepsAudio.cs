/*
 * Holds footstep clips for one named ground type and hashes that name with Animator.StringToHash
 * at Start.
 */
using UnityEngine;

namespace JalriTec
{
	public class FootstepsAudio : MonoBehaviour {

		[Tooltip("Footsteps sound clip array.")]
		public AudioClip[] FootstepClips;

		[Tooltip("Name of ground type.")]
		public string type = "Default";

		[HideInInspector]
		public int typeHash = -1;

		void Start() {
			typeHash = Animator.StringToHash(type);
		}
	}
}
