// Part of the Unity engine stand-in: the 3D shapes in world space (swept spheres for spheres and capsules, oriented boxes) and their overlap, contact and ray tests.
using UnityEngine;

namespace UnityStandIn
{
    /// <summary>
    /// A collider's or a query's shape in world space. A sphere or capsule is the set of points within
    /// <see cref="radius"/> of the segment p0-p1 (p0 == p1 for a sphere); a box is centred, turned and halved.
    /// </summary>
    internal struct Shape
    {
        internal bool isBox;
        internal Vector3 p0, p1;
        internal float radius;
        internal Vector3 center, half;
        internal Quaternion rotation;
        internal Vector3 axisX, axisY, axisZ;
        internal Bounds bounds;

        internal static Shape Capsule(Vector3 p0, Vector3 p1, float radius)
        {
            Shape s = new Shape { p0 = p0, p1 = p1, radius = radius, center = (p0 + p1) * 0.5f, rotation = Quaternion.identity };
            Vector3 r = new Vector3(radius, radius, radius);
            s.bounds.SetMinMax(Vector3.Min(p0, p1) - r, Vector3.Max(p0, p1) + r);
            return s;
        }

        internal static Shape Box(Vector3 center, Quaternion rotation, Vector3 half)
        {
            Shape s = new Shape { isBox = true, center = center, rotation = rotation, half = half };
            s.axisX = rotation * Vector3.right;
            s.axisY = rotation * Vector3.up;
            s.axisZ = rotation * Vector3.forward;
            Vector3 ext = new Vector3(
                Extent(s.axisX.x, s.axisY.x, s.axisZ.x, half),
                Extent(s.axisX.y, s.axisY.y, s.axisZ.y, half),
                Extent(s.axisX.z, s.axisY.z, s.axisZ.z, half));
            s.bounds = new Bounds(center, ext * 2f);
            return s;
        }

        static float Extent(float x, float y, float z, Vector3 half)
        {
            return Mathf.Abs(x) * half.x + Mathf.Abs(y) * half.y + Mathf.Abs(z) * half.z;
        }

        /// <summary>A world point in the box's frame (centred, turned back, unscaled).</summary>
        internal Vector3 ToLocal(Vector3 world)
        {
            Vector3 d = world - center;
            return new Vector3(Vector3.Dot(d, axisX), Vector3.Dot(d, axisY), Vector3.Dot(d, axisZ));
        }

        internal Vector3 ToWorld(Vector3 local)
        {
            return center + axisX * local.x + axisY * local.y + axisZ * local.z;
        }

        /// <summary>The point of the shape nearest to p (p itself when inside).</summary>
        internal Vector3 ClosestPoint(Vector3 p)
        {
            if (isBox) return ToWorld(Shapes3D.Clamp(ToLocal(p), half));
            Vector3 q = Shapes3D.ClosestOnSegment(p, p0, p1);
            Vector3 d = p - q;
            float m = d.magnitude;
            return m <= radius ? p : q + d * (radius / m);
        }
    }

    internal static class Shapes3D
    {
        const float Tiny = 1e-6f;

        /// <summary>
        /// Whether the shapes touch; if so, a contact point between them, the normal pointing from b toward a,
        /// and the depth of the overlap along it.
        /// </summary>
        internal static bool Touch(in Shape a, in Shape b, out Vector3 point, out Vector3 normal, out float depth)
        {
            // This gives one contact point per pair, while Unity's PhysX can report several for
            // one pair, such as the corners of a box lying on a face.
            if (!a.isBox && !b.isBox) return SweptSwept(a, b, out point, out normal, out depth);
            if (!a.isBox) return SweptBox(a, b, out point, out normal, out depth);
            if (!b.isBox)
            {
                bool touch = SweptBox(b, a, out point, out normal, out depth);
                normal = -normal;
                return touch;
            }
            return BoxBox(a, b, out point, out normal, out depth);
        }

        static bool SweptSwept(in Shape a, in Shape b, out Vector3 point, out Vector3 normal, out float depth)
        {
            ClosestSegmentSegment(a.p0, a.p1, b.p0, b.p1, out Vector3 ca, out Vector3 cb);
            Vector3 d = ca - cb;
            float dist = d.magnitude, reach = a.radius + b.radius;
            point = normal = Vector3.zero;
            depth = 0f;
            // Shapes count as touching only when they meet or overlap. Unity's PhysX also makes
            // contacts for shapes still apart by less than their combined contact offsets.
            if (dist > reach) return false;
            normal = dist > Tiny ? d / dist : Fallback(a.center - b.center);
            depth = reach - dist;
            point = ((ca - normal * a.radius) + (cb + normal * b.radius)) * 0.5f;
            return true;
        }

        /// <summary>A sphere or capsule against a box; the normal points from the box toward the swept sphere.</summary>
        static bool SweptBox(in Shape s, in Shape box, out Vector3 point, out Vector3 normal, out float depth)
        {
            float dist = SegmentBox(box, s.p0, s.p1, out Vector3 local, out Vector3 clamped);
            point = normal = Vector3.zero;
            depth = 0f;
            if (dist > s.radius) return false;
            if (dist > Tiny)
            {
                Vector3 n = (local - clamped) / dist;
                normal = box.axisX * n.x + box.axisY * n.y + box.axisZ * n.z;
                depth = s.radius - dist;
                point = box.ToWorld(clamped);
                return true;
            }
            // The segment enters the box: push out through the nearest face.
            int axis = 0;
            float best = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float gap = box.half[i] - Mathf.Abs(local[i]);
                if (gap < best) { best = gap; axis = i; }
            }
            Vector3 face = axis == 0 ? box.axisX : axis == 1 ? box.axisY : box.axisZ;
            normal = local[axis] < 0f ? -face : face;
            depth = s.radius + best;
            point = box.ToWorld(local);
            return true;
        }

        /// <summary>
        /// The distance from segment p0-p1 to the box, with the nearest segment point and box point in the
        /// box's frame. The squared distance to a box along a line is convex, so a golden-section search finds it.
        /// </summary>
        internal static float SegmentBox(in Shape box, Vector3 p0, Vector3 p1, out Vector3 local, out Vector3 clamped)
        {
            Vector3 a = box.ToLocal(p0), b = box.ToLocal(p1);
            Vector3 half = box.half;
            float t = 0f;
            if ((b - a).sqrMagnitude > Tiny * Tiny)
            {
                const float g = 0.618034f;
                float lo = 0f, hi = 1f;
                float x1 = hi - g, x2 = lo + g;
                float f1 = SqrOutside(Vector3.LerpUnclamped(a, b, x1), half), f2 = SqrOutside(Vector3.LerpUnclamped(a, b, x2), half);
                for (int i = 0; i < 40 && hi - lo > 1e-7f; i++)
                {
                    if (f1 <= f2)
                    {
                        hi = x2; x2 = x1; f2 = f1;
                        x1 = hi - g * (hi - lo);
                        f1 = SqrOutside(Vector3.LerpUnclamped(a, b, x1), half);
                    }
                    else
                    {
                        lo = x1; x1 = x2; f1 = f2;
                        x2 = lo + g * (hi - lo);
                        f2 = SqrOutside(Vector3.LerpUnclamped(a, b, x2), half);
                    }
                }
                t = (lo + hi) * 0.5f;
                if (SqrOutside(a, half) <= SqrOutside(Vector3.LerpUnclamped(a, b, t), half)) t = 0f;
                if (SqrOutside(b, half) < SqrOutside(Vector3.LerpUnclamped(a, b, t), half)) t = 1f;
            }
            local = Vector3.LerpUnclamped(a, b, t);
            clamped = Clamp(local, half);
            return (local - clamped).magnitude;
        }

        static float SqrOutside(Vector3 p, Vector3 half)
        {
            return (p - Clamp(p, half)).sqrMagnitude;
        }

        internal static Vector3 Clamp(Vector3 p, Vector3 half)
        {
            return new Vector3(Mathf.Clamp(p.x, -half.x, half.x), Mathf.Clamp(p.y, -half.y, half.y), Mathf.Clamp(p.z, -half.z, half.z));
        }

        /// <summary>Separating-axis test of two oriented boxes; the normal is the axis of least overlap, from b toward a.</summary>
        static bool BoxBox(in Shape a, in Shape b, out Vector3 point, out Vector3 normal, out float depth)
        {
            Vector3 d = a.center - b.center;
            Vector3[] axes =
            {
                a.axisX, a.axisY, a.axisZ, b.axisX, b.axisY, b.axisZ,
                Vector3.Cross(a.axisX, b.axisX), Vector3.Cross(a.axisX, b.axisY), Vector3.Cross(a.axisX, b.axisZ),
                Vector3.Cross(a.axisY, b.axisX), Vector3.Cross(a.axisY, b.axisY), Vector3.Cross(a.axisY, b.axisZ),
                Vector3.Cross(a.axisZ, b.axisX), Vector3.Cross(a.axisZ, b.axisY), Vector3.Cross(a.axisZ, b.axisZ),
            };
            point = normal = Vector3.zero;
            depth = float.MaxValue;
            foreach (Vector3 raw in axes)
            {
                float length = raw.magnitude;
                if (length < 1e-4f) continue;
                Vector3 axis = raw / length;
                float dist = Vector3.Dot(d, axis);
                float overlap = Reach(a, axis) + Reach(b, axis) - Mathf.Abs(dist);
                if (overlap < 0f) return false;
                if (overlap < depth - 1e-5f)
                {
                    depth = overlap;
                    normal = dist >= 0f ? axis : -axis;
                }
            }
            point = (a.ClosestPoint(b.center) + b.ClosestPoint(a.center)) * 0.5f;
            return true;
        }

        static float Reach(in Shape box, Vector3 axis)
        {
            return box.half.x * Mathf.Abs(Vector3.Dot(box.axisX, axis))
                + box.half.y * Mathf.Abs(Vector3.Dot(box.axisY, axis))
                + box.half.z * Mathf.Abs(Vector3.Dot(box.axisZ, axis));
        }

        static Vector3 Fallback(Vector3 d)
        {
            float m = d.magnitude;
            return m > Tiny ? d / m : Vector3.up;
        }

        internal static Vector3 ClosestOnSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float len = ab.sqrMagnitude;
            if (len < Tiny * Tiny) return a;
            return a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
        }

        /// <summary>The closest points of segments p1-q1 and p2-q2 (Ericson, Real-Time Collision Detection 5.1.9).</summary>
        internal static void ClosestSegmentSegment(Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2, out Vector3 c1, out Vector3 c2)
        {
            Vector3 d1 = q1 - p1, d2 = q2 - p2, r = p1 - p2;
            float a = d1.sqrMagnitude, e = d2.sqrMagnitude, f = Vector3.Dot(d2, r);
            float s, t;
            const float eps = 1e-12f;
            if (a <= eps && e <= eps)
            {
                s = t = 0f;
            }
            else if (a <= eps)
            {
                s = 0f;
                t = Mathf.Clamp01(f / e);
            }
            else
            {
                float c = Vector3.Dot(d1, r);
                if (e <= eps)
                {
                    t = 0f;
                    s = Mathf.Clamp01(-c / a);
                }
                else
                {
                    float b = Vector3.Dot(d1, d2);
                    float denom = a * e - b * b;
                    s = denom > eps ? Mathf.Clamp01((b * f - c * e) / denom) : 0f;
                    t = (b * s + f) / e;
                    if (t < 0f)
                    {
                        t = 0f;
                        s = Mathf.Clamp01(-c / a);
                    }
                    else if (t > 1f)
                    {
                        t = 1f;
                        s = Mathf.Clamp01((b - c) / a);
                    }
                }
            }
            c1 = p1 + d1 * s;
            c2 = p2 + d2 * t;
        }

        #region Rays

        /// <summary>
        /// Where a ray (unit direction) first enters the shape: distance and surface normal. A ray that starts
        /// inside the shape does not hit it, as in Unity.
        /// </summary>
        internal static bool Raycast(in Shape s, Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            return s.isBox ? RayBox(s, origin, direction, out distance, out normal) : RaySwept(s, origin, direction, out distance, out normal);
        }

        /// <summary>Slab test in the box's frame.</summary>
        static bool RayBox(in Shape box, Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Vector3 o = box.ToLocal(origin);
            Vector3 d = new Vector3(Vector3.Dot(direction, box.axisX), Vector3.Dot(direction, box.axisY), Vector3.Dot(direction, box.axisZ));
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = -1;
            float sign = 1f;
            distance = 0f;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                float h = box.half[i];
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (Mathf.Abs(o[i]) > h) return false;
                    continue;
                }
                float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
                float faceSign = -1f;
                if (t1 > t2)
                {
                    float swap = t1; t1 = t2; t2 = swap;
                    faceSign = 1f;
                }
                if (t1 > near) { near = t1; axis = i; sign = faceSign; }
                if (t2 < far) far = t2;
                if (near > far) return false;
            }
            if (axis < 0 || near < 0f) return false;
            distance = near;
            normal = (axis == 0 ? box.axisX : axis == 1 ? box.axisY : box.axisZ) * sign;
            return true;
        }

        /// <summary>A capsule is the union of a cylinder and two end spheres: the first entry is the earliest of theirs.</summary>
        static bool RaySwept(in Shape s, Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            float r = s.radius;
            distance = 0f;
            normal = Vector3.zero;
            if ((origin - ClosestOnSegment(origin, s.p0, s.p1)).sqrMagnitude < r * r) return false;
            float best = float.PositiveInfinity;
            EnterSphere(s.p0, r, origin, direction, ref best);
            EnterSphere(s.p1, r, origin, direction, ref best);
            Vector3 ba = s.p1 - s.p0, oa = origin - s.p0;
            float baba = ba.sqrMagnitude;
            if (baba > Tiny * Tiny)
            {
                float bard = Vector3.Dot(ba, direction), baoa = Vector3.Dot(ba, oa);
                float a = baba - bard * bard;
                float b = baba * Vector3.Dot(direction, oa) - baoa * bard;
                float c = baba * oa.sqrMagnitude - baoa * baoa - r * r * baba;
                float h = b * b - a * c;
                if (a > 1e-9f && h >= 0f)
                {
                    float t = (-b - Mathf.Sqrt(h)) / a;
                    float y = baoa + t * bard;
                    if (t >= 0f && y > 0f && y < baba && t < best) best = t;
                }
            }
            if (float.IsPositiveInfinity(best)) return false;
            distance = best;
            Vector3 p = origin + direction * best;
            normal = Fallback(p - ClosestOnSegment(p, s.p0, s.p1));
            return true;
        }

        static void EnterSphere(Vector3 center, float r, Vector3 origin, Vector3 direction, ref float best)
        {
            Vector3 oc = origin - center;
            float b = Vector3.Dot(direction, oc);
            float h = b * b - (oc.sqrMagnitude - r * r);
            if (h < 0f) return;
            float t = -b - Mathf.Sqrt(h);
            if (t >= 0f && t < best) best = t;
        }

        #endregion
    }
}
