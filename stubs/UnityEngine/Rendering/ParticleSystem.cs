// Stand-in for UnityEngine.ParticleSystem (Unity engine): particles are counted, coloured and aged; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a list of particles that each die at a fixed time. Particles come only from Emit and
    /// never move, so playing alone creates none, while Unity emits over time by the emission rate.
    /// Each state query drops dead particles first through particleCount.
    /// </summary>
    public sealed class ParticleSystem : Component
    {
        [System.Serializable]
        internal class Settings
        {
            public MinMaxCurve startLifetime = new MinMaxCurve(5f);
            public MinMaxCurve startSpeed = new MinMaxCurve(5f);
            public MinMaxCurve startSize = new MinMaxCurve(1f);
            public MinMaxGradient startColor = new MinMaxGradient(Color.white);
            public float duration = 5f;
            public bool loop = true;
            public bool playOnAwake = true;
            public int maxParticles = 1000;
            public ParticleSystemSimulationSpace simulationSpace;
        }

        internal Settings settings = new Settings();
        readonly List<Particle> particles = new List<Particle>();
        bool playing;
        float playStart;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public EmissionModule emission
        {
            // A new module on each read that stores nothing, so emission.enabled set through it is
            // lost, unlike Unity, where it turns emission on or off.
            get { return new EmissionModule(); }
        }

        /// <summary>Playing from Play until its duration has run and its particles have died (for ever when looping).</summary>
        public bool isPlaying
        {
            get
            {
                if (!playing) return false;
                if (!settings.loop && Time.time >= playStart + settings.duration && particleCount == 0) playing = false;
                return playing;
            }
        }

        public bool isEmitting
        {
            get { return isPlaying && (settings.loop || Time.time < playStart + settings.duration); }
        }

        public bool isStopped
        {
            get { return !isPlaying && particleCount == 0; }
        }

        public bool isPaused
        {
            get { return false; }
        }

        public int particleCount
        {
            get
            {
                particles.RemoveAll(p => p.deathTime <= Time.time);
                return particles.Count;
            }
        }

        void OnEnable()
        {
            if (settings.playOnAwake) Play();
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            if (isPlaying) return;
            playing = true;
            playStart = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior = ParticleSystemStopBehavior.StopEmitting)
        {
            playing = false;
            if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) particles.Clear();
        }

        public void Clear()
        {
            particles.Clear();
        }

        public void Emit(int count)
        {
            // startSpeed, startSize and simulationSpace go unused. Each particle takes only the
            // constant lifetime and plain colour and stays where the object was.
            for (int i = 0; i < count && particleCount < settings.maxParticles; i++)
            {
                particles.Add(new Particle
                {
                    position = transform.position,
                    startColor = settings.startColor.color,
                    startLifetime = settings.startLifetime.constant,
                    deathTime = Time.time + settings.startLifetime.constant,
                });
            }
        }

        public int GetParticles(Particle[] result)
        {
            int n = Mathf.Min(result.Length, particleCount);
            for (int i = 0; i < n; i++)
            {
                Particle p = particles[i];
                p.remainingLifetime = p.deathTime - Time.time;
                result[i] = p;
            }
            return n;
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Color32 startColor { get; set; }
            public float startLifetime { get; set; }
            public float remainingLifetime { get; set; }
            internal float deathTime;
        }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxCurve startLifetime { get { return system.settings.startLifetime; } set { system.settings.startLifetime = value; } }
            public MinMaxCurve startSpeed { get { return system.settings.startSpeed; } set { system.settings.startSpeed = value; } }
            public MinMaxCurve startSize { get { return system.settings.startSize; } set { system.settings.startSize = value; } }
            public MinMaxGradient startColor { get { return system.settings.startColor; } set { system.settings.startColor = value; } }
            public float duration { get { return system.settings.duration; } set { system.settings.duration = value; } }
            public bool loop { get { return system.settings.loop; } set { system.settings.loop = value; } }
            public bool playOnAwake { get { return system.settings.playOnAwake; } set { system.settings.playOnAwake = value; } }
            public int maxParticles { get { return system.settings.maxParticles; } set { system.settings.maxParticles = value; } }
            public ParticleSystemSimulationSpace simulationSpace { get { return system.settings.simulationSpace; } set { system.settings.simulationSpace = value; } }
        }

        public struct EmissionModule
        {
            public bool enabled { get; set; }
        }

        [System.Serializable]
        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        [System.Serializable]
        public struct MinMaxGradient
        {
            public Color color;

            public MinMaxGradient(Color color)
            {
                this.color = color;
            }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient(color);
            }
        }
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear,
        StopEmitting
    }

    public enum ParticleSystemSimulationSpace
    {
        Local,
        World,
        Custom
    }
}
