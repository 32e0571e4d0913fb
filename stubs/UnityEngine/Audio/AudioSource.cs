// Stand-in for Unity's audio (Unity engine): sources play clips for the clip's length; nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public float spatialBlend;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public int priority = 128;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        float playStart = -1f;
        float playLength;

        /// <summary>True from Play until the clip has run its length (at this pitch), or for ever when looping.</summary>
        public bool isPlaying
        {
            get
            {
                if (playStart < 0f || !isActiveAndEnabled) return false;
                return loop || Time.unscaledTime - playStart < playLength;
            }
        }

        public float time
        {
            get { return playStart < 0f ? 0f : Time.unscaledTime - playStart; }
        }

        void OnEnable()
        {
            if (playOnAwake && clip != null) Play();
        }

        void OnDisable()
        {
            playStart = -1f;
        }

        public void Play()
        {
            if (clip == null) return;
            playStart = Time.unscaledTime;
            playLength = clip.length / Mathf.Max(0.01f, Mathf.Abs(pitch));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            PlayOneShot(oneShot, 1f);
        }

        /// <summary>
        /// This stub does nothing, so no sound is tracked and isPlaying is unchanged; Unity plays
        /// the clip once on this source at volume scaled by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
        }

        public void Stop()
        {
            playStart = -1f;
        }

        /// <summary>
        /// Pause works like Stop here: the position is lost and time reads 0 afterwards, whereas
        /// Unity keeps the paused position.
        /// </summary>
        public void Pause()
        {
            playStart = -1f;
        }
    }

    /// <summary>A blank placeholder clip: a name and a length.</summary>
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public int frequency { get; private set; }
        public int samples { get; private set; }
        public int channels { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
    }

    public class AudioMixer : Object
    {
        readonly System.Collections.Generic.Dictionary<string, float> values = new System.Collections.Generic.Dictionary<string, float>();

        /// <summary>
        /// This stub stores any name and always returns true; Unity returns false when the mixer
        /// exposes no parameter of that name.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}
