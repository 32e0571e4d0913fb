/*
 * Emits particle bursts, either from this object's system or from a pooled copy, and returns
 * pooled copies to the pool once their particles stop. Every OnEnable stores the object in the
 * static lastEnabled, and EmitFromPool depends on this: it expects spawning prefabRef to enable a
 * copy, then moves that copy and emits there. With autoRecycle on, a timer waits one start
 * lifetime and recycles the object if its system has stopped, otherwise it re-arms. The color
 * overloads set the main module's start color, which stays in place for later bursts.
 */
using UnityEngine;

namespace Assets.com.cyborgAssets.particles.Utils
{
    [RequireComponent(typeof(ParticleSystem))]
    public class EmitParticlesCyborg : MonoBehaviour
    {
        [TextArea]
        public string note = "use EmitFromPool() (which uses prefabReference) to to spawn pooled objects that autoRecycle \n - i think you must create a pool & assign the prefab to it";
        //always assigned -> even if we dont have a pool
        // autoAssigned in call spawn
        public static EmitParticlesCyborg lastEnabled;

        public bool autoGetComponents = true;
        public ParticleSystem particleSystemMine;

        public int particlesCount = 10;

        public bool autoRecycle = true;
        public GameObject prefabRef;

        //Timer
        Timer _timerRef;

        void OnEnable()
        {
            lastEnabled = this;
            if (autoRecycle)
            {
                TryRecycle();
            }
        }
        void TryRecycle()
        {
            Timer.Cancel(_timerRef);

            // Checks once per start lifetime: with a constant of 2, the first check runs 2 after
            // enabling and repeats every 2 until the system stops playing.
            _timerRef = Timer.Register(particleSystemMine.main.startLifetime.constant,
            () =>
            {
                if (!particleSystemMine.isPlaying)
                {
                    ObjectPoolExtensions.Recycle(this);
                }
                else
                {
                    TryRecycle();
                }
            },
            null, false, false, this);
        }

        #region EmitFromPooledObject
        public void EmitFromPool()
        {
            EmitFromPool(particlesCount, transform.position);
        }
        public void EmitFromPool(Vector3 position)
        {
            EmitFromPool(particlesCount, position);
        }
        public void EmitFromPool(int particlesCount, Vector3 position)
        {
            //assign
            ObjectPoolExtensions.Spawn(prefabRef);

            //move
            lastEnabled.transform.position = position;

            //emit
            lastEnabled.Emit(particlesCount, position);
        }
        #endregion

        [EditorButton]
        public void Emit()
        {
            Emit(particlesCount, transform.position);
        }

        public void Emit(Vector3 position, Color startColor)
        {
            var mainModule =  particleSystemMine.main;
            mainModule.startColor = startColor;
            Emit(position);
        }

        public void Emit(Vector3 position)
        {
            Emit(particlesCount, position);
        }

        public void Emit(int particlesCount, Vector3 position, Color startColor)
        {
            var mainModule =  particleSystemMine.main;
            mainModule.startColor = startColor;
            Emit(particlesCount, position);
        }

        public void Emit(int particlesCount, Vector3 position)
        {
            particleSystemMine.transform.position = position;
            particleSystemMine.Emit(particlesCount);
        }

        void OnValidate()
        {
            // Fills particleSystemMine in the editor only when it is empty, so a manually assigned
            // system is kept.
            if (autoGetComponents && particleSystemMine == null)
            {
                particleSystemMine = GetComponent<ParticleSystem>();
            }
        }
    }
}
