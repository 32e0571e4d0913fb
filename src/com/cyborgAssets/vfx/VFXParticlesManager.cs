using Assets.com.cyborgAssets.particles.Utils;
using UnityEngine;

namespace Assets.com.cyborgAssets.vfx
{
    /// <summary>
    /// One place holding the particle emitters of the games, so gameplay code emits by effect name
    /// instead of keeping its own emitter references.
    /// </summary>
    public class VFXParticlesManager : MonoBehaviour
    {
        public static VFXParticlesManager instance;

        [Header("Score")]
        [Tooltip("emits pooled copies of its prefabRef (star burst of a collected coin)")]
        public EmitParticlesCyborg StarCollection;

        [Header("Snake IO")]
        public EmitParticlesCyborg SnakeIO_CollectEnergy;
        public EmitParticlesCyborg SnakeIO_ExplodeBodyPart;

        void Awake()
        {
            // The newest instance always replaces the static reference.
            instance = this;
        }

        /// <summary>
        /// Star burst at the position, from a pooled copy so bursts close together do not cut each
        /// other short.
        /// </summary>
        public void EmitStarCollectionParticlesFromPool(Vector3 position)
        {
            StarCollection.EmitFromPool(position);
        }
    }
}
