// Stand-in for UnityEngine.AnimationClip (Unity engine): float curves on transform properties, sampled onto a GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Curves bound, as in Unity, by a path below the animated object ("" for the object itself), a
    /// component type and a property name. The Transform properties are applied:
    /// localPosition / m_LocalPosition, localEulerAngles / localEulerAnglesRaw,
    /// localRotation / m_LocalRotation and localScale / m_LocalScale, each with .x .y .z (.w).
    /// </summary>
    public class AnimationClip : Object
    {
        [Serializable]
        class Binding
        {
            public string path;
            public Type type;
            public string property;
            public AnimationCurve curve;
        }

        List<Binding> bindings = new List<Binding>();

        public float frameRate = 60f;

        public AnimationClip()
        {
            name = "";
        }

        /// <summary>The time of the last key of any curve.</summary>
        public float length
        {
            get
            {
                float last = 0f;
                foreach (Binding b in bindings)
                {
                    if (b.curve.length > 0) last = Mathf.Max(last, b.curve.keys[b.curve.length - 1].time);
                }
                return last;
            }
        }

        public bool empty
        {
            get { return bindings.Count == 0; }
        }

        /// <summary>Sets the curve of one property (a null curve removes it).</summary>
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            bindings.RemoveAll(b => b.path == (relativePath ?? "") && b.type == type && b.property == propertyName);
            if (curve == null) return;
            bindings.Add(new Binding { path = relativePath ?? "", type = type, property = propertyName, curve = curve });
        }

        public void ClearCurves()
        {
            bindings.Clear();
        }

        /// <summary>Poses <paramref name="go"/> and its children as the clip is at <paramref name="time"/> seconds.</summary>
        public void SampleAnimation(GameObject go, float time)
        {
            foreach (var group in bindings.Where(b => typeof(Transform).IsAssignableFrom(b.type)).GroupBy(b => b.path))
            {
                Transform target = group.Key.Length == 0 ? go.transform : go.transform.Find(group.Key);
                if (target == null) continue;
                Vector3 position = target.localPosition;
                Vector3 euler = target.localEulerAngles;
                Quaternion rotation = target.localRotation;
                Vector3 scale = target.localScale;
                bool movePosition = false, turnEuler = false, turnQuaternion = false, resize = false;
                foreach (Binding b in group)
                {
                    int dot = b.property.LastIndexOf('.');
                    if (dot < 0) continue;
                    string part = b.property.Substring(0, dot);
                    int axis = "xyzw".IndexOf(b.property.Substring(dot + 1), StringComparison.Ordinal);
                    if (axis < 0) continue;
                    float value = b.curve.Evaluate(time);
                    switch (part)
                    {
                        case "localPosition":
                        case "m_LocalPosition":
                            if (axis < 3) { position[axis] = value; movePosition = true; }
                            break;
                        case "localEulerAngles":
                        case "localEulerAnglesRaw":
                        case "localEulerAnglesBaked":
                            if (axis < 3) { euler[axis] = value; turnEuler = true; }
                            break;
                        case "localRotation":
                        case "m_LocalRotation":
                            rotation[axis] = value;
                            turnQuaternion = true;
                            break;
                        case "localScale":
                        case "m_LocalScale":
                            if (axis < 3) { scale[axis] = value; resize = true; }
                            break;
                    }
                }
                if (movePosition) target.localPosition = position;
                if (turnQuaternion) target.localRotation = Quaternion.Normalize(rotation);
                if (turnEuler) target.localEulerAngles = euler;
                if (resize) target.localScale = scale;
            }
        }
    }
}
