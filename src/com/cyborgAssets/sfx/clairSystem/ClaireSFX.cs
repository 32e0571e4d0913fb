using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Serialization;

namespace Assets.com.cyborgAssets.sfx.clairSystem
{
	/// <summary>
	/// Plays normal sounds through a round-robin pool and tracks one important sound at a time by
	/// priority.
	/// </summary>
	public class ClaireSFX : MonoBehaviour
	{

		public static ClaireSFX instance;

		public  AudioMixerGroup defaultAudioMixerGroup;

		[FormerlySerializedAs("audioSources")]
		public AudioSource[] audioSourcesPool;
		int audioSourcesCounter;

		[Header("pooled audio sources")]
		[TextArea]
		public string note = "-create 10 audio soucres & attach them to audioSourcesPool";

		//bools with default values
		public const bool SINGLE_IMPORTANT_SFX_MODE = true;
		public const bool IMPORTANT_STOPS_NORMAL = false; //important are so important that they shut any other sound , used mostly in single place activation

		public static AudioSource previousAudioSource;
		public static bool previousIsImportant;
		public static int previousPriority = -1; //for important singleplay sfx (e.g new highscore) gotta make sure to keep updated

		[Header("tests")]
		public AudioClip testAudioClip;
		public AudioSource testAudioSource;
		public bool isSimpleSingleton = true;


		void Awake ()
		{
			if(isSimpleSingleton) instance = this;
		}


		public void PlayAudioClipFromAudioSource(AudioSource targetAudioSource)
		{
			if (audioSourcesPool .Length <= 0)
			{
				Debug .LogError("no audio sources in Claire sfx ");
				return;
			}

			//circular audio sources
			AudioSource audioSource = audioSourcesPool [audioSourcesCounter % audioSourcesPool .Length];
			// This counter overflows to a negative value after int.MaxValue calls, which makes the
			// modulo index negative.
			audioSourcesCounter ++;

			//let it override attributes set up on the unity window
			audioSource .clip = targetAudioSource .clip;
			audioSource .volume = targetAudioSource .volume;
			audioSource.outputAudioMixerGroup = targetAudioSource.outputAudioMixerGroup;
			audioSource .pitch = targetAudioSource .pitch;
			audioSource .spatialBlend = targetAudioSource .spatialBlend;

			TryPlayNormalSFXInParallel(audioSource);

		}

		public void PlayAudioClip(AudioClip audioClip, float volume, float pitch)
		{
			if (audioSourcesPool .Length <= 0)
			{
				Debug .LogError("no audio sources in Claire sfx ");
				return;
			}

			//override and play
			//circular audio sources
			AudioSource audioSource = audioSourcesPool [audioSourcesCounter % audioSourcesPool.Length];
			audioSourcesCounter ++;

			//let it override attributes set up on the unity window
			audioSource.clip = audioClip;
			audioSource.volume = volume;
			audioSource.outputAudioMixerGroup = defaultAudioMixerGroup;
			audioSource.pitch = pitch;
			// Zero makes the sound fully 2D.
			audioSource.spatialBlend = 0;
			TryPlayNormalSFXInParallel(audioSource);
		}


		//IMPORTANT - CONTROLLED - singelton (used with changing audio clips)
		public static bool TryPlayImportantSFX(AudioSource audioSource, int priority)
		{
			// An equal or lower priority never interrupts the important sound that is playing.
			if(IsPreviousImportantAudioSourcePlaying() && previousPriority >= priority) 
				return false;
			
			//if previous priority is smaller - can override
			if(IsPreviousImportantAudioSourcePlaying() && priority > previousPriority)
			{
				previousAudioSource .Stop();
			}

			audioSource.Play();
			// Only the last important source is tracked, so stopping applies to that one alone.
			previousAudioSource = audioSource;
			previousPriority = priority;
			previousIsImportant = true;
			return true;
		}

		public static void TryPlayNormalSFXInParallel(AudioSource audioSource)
		{
			audioSource.Play();
		}

		public static bool IsPreviousImportantAudioSourcePlaying()
		{
			// Unity's null check, which is also true for a destroyed source.
			if (previousAudioSource == null) return false;

			return previousIsImportant && previousAudioSource.isPlaying;
		}
	}
}
