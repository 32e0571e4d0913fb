// Stand-in for UnityEngine.Physics (Unity engine): 3D settings and the queries (rays, sphere and capsule overlaps) against the live colliders' shapes.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        static readonly int[] ignoredLayers = new int[32];

        public static Vector3 gravity { get; set; } = DefaultGravity;

        /// <summary>
        /// Stored only: the stand-in's colliders read their transforms at each query and step, so they are
        /// always in sync, as with this setting on.
        /// </summary>
        public static bool autoSyncTransforms { get; set; }

        /// <summary>Whether queries with QueryTriggerInteraction.UseGlobal hit triggers (Unity's default: yes).</summary>
        public static bool queriesHitTriggers { get; set; } = true;

        static Vector3 DefaultGravity
        {
            get { return new Vector3(0f, -9.81f, 0f); }
        }

        /// <summary>Nothing to do: transforms are never out of sync with the stand-in's physics.</summary>
        public static void SyncTransforms()
        {
        }

        /// <summary>The layer collision matrix of the project's physics settings: ignored pairs never touch (queries still see them).</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31) throw new ArgumentException("layer numbers must be between 0 and 31");
            if (ignore)
            {
                ignoredLayers[layer1] |= 1 << layer2;
                ignoredLayers[layer2] |= 1 << layer1;
            }
            else
            {
                ignoredLayers[layer1] &= ~(1 << layer2);
                ignoredLayers[layer2] &= ~(1 << layer1);
            }
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2)
        {
            return (ignoredLayers[layer1 & 31] & (1 << (layer2 & 31))) != 0;
        }

        internal static void ResetSettings()
        {
            gravity = DefaultGravity;
            autoSyncTransforms = false;
            queriesHitTriggers = true;
            Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
        }

        #region Queries

        /// <summary>Hits ordered nearest first; a collider the ray starts inside is not hit, as in Unity.</summary>
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return RaycastNonAlloc(ray.origin, ray.direction, results, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            if (results == null) throw new ArgumentNullException(nameof(results));
            float length = direction.magnitude;
            if (length < 1e-9f || maxDistance < 0f) return 0;
            direction /= length;
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
            {
                if (Shapes3D.Raycast(c.WorldShape(), origin, direction, out float t, out Vector3 normal) && t <= maxDistance)
                {
                    hits.Add(new RaycastHit { point = origin + direction * t, normal = normal, distance = t, collider = c });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            int count = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < count; i++) results[i] = hits[i];
            return count;
        }

        /// <summary>Every collider whose shape touches the sphere, in the order the colliders were made.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Overlapping(Shape.Capsule(position, position, radius), layerMask, queryTriggerInteraction, int.MaxValue).ToArray();
        }

        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            if (results == null) throw new ArgumentNullException(nameof(results));
            List<Collider> found = Overlapping(Shape.Capsule(position, position, radius), layerMask, queryTriggerInteraction, results.Length);
            found.CopyTo(results);
            return found.Count;
        }

        /// <summary>Whether any collider touches the capsule around the segment start-end.</summary>
        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Overlapping(Shape.Capsule(start, end, radius), layerMask, queryTriggerInteraction, 1).Count > 0;
        }

        static List<Collider> Overlapping(Shape query, int layerMask, QueryTriggerInteraction triggers, int max)
        {
            List<Collider> found = new List<Collider>();
            if (max <= 0) return found;
            foreach (Collider c in Candidates(layerMask, triggers))
            {
                Shape s = c.WorldShape();
                if (!query.bounds.Intersects(s.bounds) || !Shapes3D.Touch(query, s, out _, out _, out _)) continue;
                found.Add(c);
                if (found.Count >= max) break;
            }
            return found;
        }

        /// <summary>Enabled colliders on active objects, on a layer in the mask, triggers unless the query ignores them.</summary>
        static IEnumerable<Collider> Candidates(int layerMask, QueryTriggerInteraction triggers)
        {
            bool hitTriggers = triggers == QueryTriggerInteraction.Collide || triggers == QueryTriggerInteraction.UseGlobal && queriesHitTriggers;
            foreach (Collider c in Physics3DWorld.LiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && !hitTriggers) continue;
                yield return c;
            }
        }

        #endregion
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }
}
