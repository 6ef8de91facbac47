/*
 * At Start, hashes each entry's type name with Animator.StringToHash and stores it in that entry's
 * typeHash.
 */
using UnityEngine;

namespace JalriTec
{
	public class FootstepsAudioUser : MonoBehaviour {

		[SerializeField]
		public FootstepsStruct[] footstepsClips;

		void Start() {
			for (int i = 0; i < footstepsClips.Length; i++)
				footstepsClips [i].typeHash = Animator.StringToHash(footstepsClips [i].type);
		}

	}
}
