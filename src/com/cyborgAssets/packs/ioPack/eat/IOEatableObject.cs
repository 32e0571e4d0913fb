using Assets.com.cyborgAssets.particles.Utils;
using DG.Tweening;
using UnityEngine;

namespace Assets.com.cyborgAssets.packs.ioPack.eat
{
    /// <summary>
    /// Something a player of an io game eats (the snake's energy pellets, tag "IOEatableObject").
    /// The eater reads points, tweens artTransform into its mouth and then calls DisableObject,
    /// which returns the object to its pool. Pooled objects are made eatable again with
    /// ResetStateFromPool right after they are spawned.
    /// </summary>
    public class IOEatableObject : MonoBehaviour
    {
        /// <summary>
        /// The object enabled last. The pool enables a spawned object inside Spawn, so the spawner
        /// reads its new object here right after spawning.
        /// </summary>
        public static IOEatableObject lastEnabled;

        [Tooltip("Points given to the eater")]
        public long points = 1;

        [Tooltip("The visual that is tweened into the eater's mouth; this transform if left empty")]
        public Transform artTransform;

        [Header("Collection particles")]
        [Tooltip("Optional; emitted where the object is eaten")]
        public EmitParticlesCyborg collectionParticles;
        public int collectionParticlesEmittionCount = 10;

        [Header("Auto")]
        public bool autoRefs = true;
        public Collider colliderMine;

        [Header("Public for debug")]
        public bool isEaten;

        Vector3 artStartLocalPosition;
        Quaternion artStartLocalRotation;
        Vector3 artStartLocalScale;
        int collectionParticlesEmittionCountStart;

        #region unity
        void Awake()
        {
            if (artTransform == null)
            {
                artTransform = transform;
            }

            if (autoRefs && colliderMine == null)
            {
                colliderMine = GetComponent<Collider>();
            }

            // The prefab's values, restored each time the object comes back from the pool.
            artStartLocalPosition = artTransform.localPosition;
            artStartLocalRotation = artTransform.localRotation;
            artStartLocalScale = artTransform.localScale;
            collectionParticlesEmittionCountStart = collectionParticlesEmittionCount;
        }

        void OnEnable()
        {
            lastEnabled = this;
        }
        #endregion

        /// <summary>
        /// Called by the eater when it touches the object: the object stops being eatable, so a
        /// second contact in the same frame (or another snake) cannot eat it again, and the
        /// collection particles are emitted.
        /// </summary>
        public void EatObjectActions()
        {
            isEaten = true;

            if (colliderMine != null)
            {
                colliderMine.enabled = false;
            }

            EmitCollectionParticles();
        }

        /// <summary>
        /// Returns the object to its pool (an object that was not spawned from a pool is
        /// destroyed). Calling it on an object that is already inactive does nothing.
        /// </summary>
        public void DisableObject()
        {
            if (!gameObject.activeSelf)
            {
                return;
            }

            DOTween.Kill(artTransform);
            ObjectPoolExtensions.Recycle(gameObject);
        }

        /// <summary>
        /// Makes a pooled object eatable again: collider on, art back to the prefab's pose and
        /// scale, tweens of a previous eat killed (so their OnComplete cannot recycle the new
        /// object), and the particle count back to the prefab's (spawners may multiply it).
        /// </summary>
        public void ResetStateFromPool()
        {
            isEaten = false;

            DOTween.Kill(artTransform);
            artTransform.localPosition = artStartLocalPosition;
            artTransform.localRotation = artStartLocalRotation;
            artTransform.localScale = artStartLocalScale;

            collectionParticlesEmittionCount = collectionParticlesEmittionCountStart;

            if (colliderMine != null)
            {
                colliderMine.enabled = true;
            }
        }

        void EmitCollectionParticles()
        {
            if (collectionParticles == null || collectionParticlesEmittionCount <= 0)
            {
                return;
            }

            Vector3 position = artTransform.position;
            // A pooled copy keeps playing after this object is recycled; the emitter itself is
            // used when it has no prefab to pool.
            if (collectionParticles.prefabRef != null)
            {
                collectionParticles.EmitFromPool(collectionParticlesEmittionCount, position);
            }
            else
            {
                collectionParticles.Emit(collectionParticlesEmittionCount, position);
            }
        }
    }
}
