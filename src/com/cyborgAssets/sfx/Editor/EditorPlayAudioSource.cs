/*
 * Editor button that plays an audio source. With autoGetAudioSource on, it first takes the
 * AudioSource on this GameObject.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.sfx.Editor
{
	public class EditorPlayAudioSource : MonoBehaviour
	{

		public AudioSource audioSourceMine;
		public bool autoGetAudioSource = true;

		[EditorButton]
		void EditorPlayAudioSourceMethod ()
		{
			if (autoGetAudioSource) audioSourceMine = GetComponent <AudioSource>();
			audioSourceMine .Play();
		}
	}
}
