// Part of the Unity engine stand-in: the 2D physics step: bodies move, and touching collider pairs raise Unity's trigger and collision messages.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityStandIn
{
    /// <summary>
    /// Moves each Rigidbody2D one step, then tests every pair of active colliders. Pairs that may
    /// touch and overlap are keyed by instance id. They are compared with the contacts kept from
    /// the last step to raise Enter, Stay or Exit trigger or collision messages.
    /// </summary>
    internal static class Physics2DWorld
    {
        static readonly Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        internal static void Step(float dt)
        {
            Collider2D[] colliders = EngineLoop.FindObjects(typeof(Collider2D), false).Cast<Collider2D>().Where(c => c.isActiveAndEnabled).ToArray();
            foreach (Rigidbody2D body in EngineLoop.FindObjects(typeof(Rigidbody2D), false).Cast<Rigidbody2D>()) body.Integrate(dt);

            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!CanTouch(a, b) || !Shapes2D.Overlap(a, b)) continue;
                    var key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                    touching.Add(key);
                }
            }
            foreach (var pair in touching)
            {
                bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                bool known = contacts.ContainsKey(pair);
                contacts[pair] = trigger;
                Raise(pair.Item1, pair.Item2, trigger, known ? "Stay" : "Enter");
            }
            foreach (var pair in contacts.Keys.ToArray())
            {
                if (touching.Contains(pair)) continue;
                bool trigger = contacts[pair];
                contacts.Remove(pair);
                if (pair.Item1 != null && pair.Item2 != null) Raise(pair.Item1, pair.Item2, trigger, "Exit");
            }
        }

        /// <summary>Unity's rule: one of the two needs a body, not the same one; two colliders without triggers need a dynamic body.</summary>
        static bool CanTouch(Collider2D a, Collider2D b)
        {
            Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
            if (ra == null && rb == null || ra == rb) return false;
            if ((ra != null && !ra.simulated) || (rb != null && !rb.simulated)) return false;
            if (a.isTrigger || b.isTrigger) return true;
            return ra != null && ra.bodyType == RigidbodyType2D.Dynamic || rb != null && rb.bodyType == RigidbodyType2D.Dynamic;
        }

        static void Raise(Collider2D a, Collider2D b, bool trigger, string phase)
        {
            if (trigger)
            {
                Send(a, "OnTrigger" + phase + "2D", b);
                Send(b, "OnTrigger" + phase + "2D", a);
            }
            else
            {
                Send(a, "OnCollision" + phase + "2D", new Collision2D(b, a));
                Send(b, "OnCollision" + phase + "2D", new Collision2D(a, b));
            }
        }

        /// <summary>To every script on the collider's object, and on its body's object when that is another one; disabled scripts too, as Unity does.</summary>
        static void Send(Collider2D self, string message, object argument)
        {
            List<GameObject> receivers = new List<GameObject> { self.gameObject };
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) receivers.Add(body.gameObject);
            foreach (GameObject go in receivers)
            {
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                {
                    if (!mb.destroyed) Messages.CallMessage(mb, message, argument);
                }
            }
        }

        internal static void Reset()
        {
            contacts.Clear();
        }
    }

    /// <summary>Overlap tests between 2D shapes in world space: boxes turn with the object's z rotation.</summary>
    internal static class Shapes2D
    {
        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                float r = ca.WorldRadius + cb.WorldRadius;
                return ((Vector2)ca.WorldCenter - (Vector2)cb.WorldCenter).sqrMagnitude <= r * r;
            }
            if (a is CircleCollider2D c1 && b is BoxCollider2D b1) return CircleBox(c1, b1);
            if (a is BoxCollider2D b2 && b is CircleCollider2D c2) return CircleBox(c2, b2);
            if (a is BoxCollider2D x && b is BoxCollider2D y) return BoxBox(x, y);
            // Only circle and box pairs are tested here, so any other collider shape, such as
            // Unity's PolygonCollider2D or CapsuleCollider2D, never overlaps anything, whereas
            // Unity tests those shapes too.
            return false;
        }

        static bool CircleBox(CircleCollider2D circle, BoxCollider2D box)
        {
            Vector2 local = box.ToBoxSpace(circle.WorldCenter);
            Vector2 half = box.WorldHalfSize;
            Vector2 closest = new Vector2(Mathf.Clamp(local.x, -half.x, half.x), Mathf.Clamp(local.y, -half.y, half.y));
            return (local - closest).sqrMagnitude <= circle.WorldRadius * circle.WorldRadius;
        }

        static bool BoxBox(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2[] ca = a.WorldCorners(), cb = b.WorldCorners();
            foreach (Vector2[] corners in new[] { ca, cb })
            {
                for (int i = 0; i < 2; i++)
                {
                    Vector2 axis = corners[i + 1] - corners[i];
                    if (Separated(axis, ca, cb)) return false;
                }
            }
            return true;
        }

        static bool Separated(Vector2 axis, Vector2[] a, Vector2[] b)
        {
            float minA = a.Min(p => Vector2.Dot(p, axis)), maxA = a.Max(p => Vector2.Dot(p, axis));
            float minB = b.Min(p => Vector2.Dot(p, axis)), maxB = b.Max(p => Vector2.Dot(p, axis));
            return maxA < minB || maxB < minA;
        }
    }
}
