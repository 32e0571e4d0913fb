// Part of the Unity engine stand-in: the 3D physics step: bodies move, overlapping solids are pushed apart, and touching collider pairs raise Unity's trigger and collision messages.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandIn
{
    internal static class Physics3DWorld
    {
        /// <summary>A touching pair, a before b by instance id; the normal points from b toward a.</summary>
        struct Pair
        {
            internal Collider a, b;
            internal Rigidbody bodyA, bodyB;
            internal bool trigger;
            internal Vector3 point, normal;
            internal float depth;

            internal long Key
            {
                get { return ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID(); }
            }
        }

        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static Dictionary<long, Pair> contacts = new Dictionary<long, Pair>();

        // Per-step scratch, reused: the live colliders, their world shapes and bodies, sorted by bounds.min.x.
        static Collider[] live = new Collider[64];
        static Shape[] shapes = new Shape[64];
        static Rigidbody[] liveBodies = new Rigidbody[64];
        static float[] minX = new float[64];
        static int[] order = new int[64];
        static readonly List<Pair> touching = new List<Pair>();

        const string Enter = "Enter", Stay = "Stay", Exit = "Exit";

        internal static void Register(Collider c)
        {
            colliders.Add(c);
        }

        internal static void Register(Rigidbody body)
        {
            bodies.Add(body);
        }

        /// <summary>Enabled colliders on active objects of a loaded scene, in the order they were made.</summary>
        internal static IEnumerable<Collider> LiveColliders()
        {
            for (int i = 0; i < colliders.Count; i++)
            {
                Collider c = colliders[i];
                if (IsLive(c)) yield return c;
            }
        }

        static bool IsLive(Collider c)
        {
            return !c.destroyed && c.isActiveAndEnabled;
        }

        internal static void Step(float dt)
        {
            colliders.RemoveAll(c => c.destroyed);
            bodies.RemoveAll(b => b.destroyed);
            foreach (Rigidbody body in bodies.ToArray())
            {
                if (!body.destroyed && body.enabledState) body.Step(dt);
            }
            FindTouching();
            Separate();
            Dictionary<long, Pair> now = new Dictionary<long, Pair>();
            foreach (Pair pair in touching)
            {
                if (!IsLive(pair.a) || !IsLive(pair.b)) continue;
                long key = pair.Key;
                bool known = contacts.TryGetValue(key, out Pair before);
                if (known && before.trigger != pair.trigger)
                {
                    Raise(before, Exit);
                    known = false;
                }
                now[key] = pair;
                Raise(pair, known ? Stay : Enter);
            }
            List<long> ended = new List<long>();
            foreach (long key in contacts.Keys)
            {
                if (!now.ContainsKey(key)) ended.Add(key);
            }
            ended.Sort();
            foreach (long key in ended)
            {
                Pair pair = contacts[key];
                if (!pair.a.destroyed && !pair.b.destroyed) Raise(pair, Exit);
            }
            contacts = now;
        }

        #region Finding pairs

        /// <summary>Sweep and prune on x, then the exact shape test; pairs sorted by instance ids so messages come in a fixed order.</summary>
        static void FindTouching()
        {
            touching.Clear();
            int n = 0;
            foreach (Collider c in colliders)
            {
                if (!IsLive(c)) continue;
                if (n == live.Length) Grow();
                live[n] = c;
                shapes[n] = c.WorldShape();
                liveBodies[n] = c.attachedRigidbody;
                minX[n] = shapes[n].bounds.min.x;
                order[n] = n;
                n++;
            }
            Array.Sort(minX, order, 0, n);
            for (int ii = 0; ii < n; ii++)
            {
                int i = order[ii];
                float maxX = shapes[i].bounds.max.x;
                for (int jj = ii + 1; jj < n && minX[jj] <= maxX; jj++)
                {
                    int j = order[jj];
                    if (!shapes[i].bounds.Intersects(shapes[j].bounds)) continue;
                    if (!CanTouch(i, j, out bool trigger)) continue;
                    if (!Shapes3D.Touch(shapes[i], shapes[j], out Vector3 point, out Vector3 normal, out float depth)) continue;
                    bool swap = live[i].GetInstanceID() > live[j].GetInstanceID();
                    touching.Add(new Pair
                    {
                        a = swap ? live[j] : live[i],
                        b = swap ? live[i] : live[j],
                        bodyA = swap ? liveBodies[j] : liveBodies[i],
                        bodyB = swap ? liveBodies[i] : liveBodies[j],
                        trigger = trigger,
                        point = point,
                        normal = swap ? -normal : normal,
                        depth = depth,
                    });
                }
            }
            touching.Sort((x, y) => x.Key.CompareTo(y.Key));
            Array.Clear(live, 0, n);
            Array.Clear(liveBodies, 0, n);
        }

        static void Grow()
        {
            int size = live.Length * 2;
            Array.Resize(ref live, size);
            Array.Resize(ref shapes, size);
            Array.Resize(ref liveBodies, size);
            Array.Resize(ref minX, size);
            Array.Resize(ref order, size);
        }

        /// <summary>
        /// Unity's rules: at least one body, not the same one for both; layers the collision matrix does not
        /// ignore; a trigger on either side is enough with any body; two solids need a non-kinematic body.
        /// </summary>
        static bool CanTouch(int i, int j, out bool trigger)
        {
            Rigidbody ra = liveBodies[i], rb = liveBodies[j];
            trigger = live[i].isTrigger || live[j].isTrigger;
            if (ra == null && rb == null || ReferenceEquals(ra, rb)) return false;
            if (Physics.GetIgnoreLayerCollision(live[i].gameObject.layer, live[j].gameObject.layer)) return false;
            return trigger || ra != null && !ra.isKinematic || rb != null && !rb.isKinematic;
        }

        #endregion

        /// <summary>
        /// The contact response, kept simple: a non-kinematic body overlapping a solid is pushed out along the
        /// normal by the depth (half each when both are non-kinematic) and loses the speed it had into it.
        /// </summary>
        static void Separate()
        {
            foreach (Pair pair in touching)
            {
                if (pair.trigger || pair.depth <= 0f) continue;
                bool moveA = pair.bodyA != null && !pair.bodyA.isKinematic;
                bool moveB = pair.bodyB != null && !pair.bodyB.isKinematic;
                float share = moveA && moveB ? 0.5f : 1f;
                if (moveA) Push(pair.bodyA, pair.normal, pair.depth * share);
                if (moveB) Push(pair.bodyB, -pair.normal, pair.depth * share);
            }
        }

        static void Push(Rigidbody body, Vector3 normal, float distance)
        {
            if (body.destroyed) return;
            body.transform.position += normal * distance;
            float into = Vector3.Dot(body.velocity, normal);
            if (into < 0f) body.velocity -= normal * into;
        }

        #region Messages

        static void Raise(Pair pair, string phase)
        {
            if (pair.trigger)
            {
                string message = "OnTrigger" + phase;
                Send(pair.a, message, pair.b);
                Send(pair.b, message, pair.a);
                return;
            }
            string name = "OnCollision" + phase;
            bool exit = phase == Exit;
            ContactPoint[] forA = exit ? new ContactPoint[0] : new[] { new ContactPoint(pair.point, pair.normal, -pair.depth, pair.a, pair.b) };
            ContactPoint[] forB = exit ? new ContactPoint[0] : new[] { new ContactPoint(pair.point, -pair.normal, -pair.depth, pair.b, pair.a) };
            Send(pair.a, name, new Collision(pair.b, pair.b.attachedRigidbody, forA));
            Send(pair.b, name, new Collision(pair.a, pair.a.attachedRigidbody, forB));
        }

        /// <summary>To every script on the collider's object, and on its body's object when that is another one; disabled scripts too, as Unity does.</summary>
        static void Send(Collider self, string message, object argument)
        {
            if (self.destroyed) return;
            GameObject own = self.gameObject;
            Rigidbody body = self.attachedRigidbody;
            SendTo(own, message, argument);
            if (body != null && body.gameObject != own) SendTo(body.gameObject, message, argument);
        }

        static void SendTo(GameObject go, string message, object argument)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (!mb.destroyed) Messages.CallMessage(mb, message, argument);
            }
        }

        #endregion

        internal static void Reset()
        {
            contacts.Clear();
            touching.Clear();
            colliders.Clear();
            bodies.Clear();
            Physics.ResetSettings();
        }
    }
}
