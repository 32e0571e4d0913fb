// Part of the Unity engine stand-in: the input the player program feeds in, frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityStandIn
{
    /// <summary>What is held this frame. The player sets it; <see cref="Input"/> reads it.</summary>
    public static class InputState
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> framesLeft = new Dictionary<KeyCode, int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<(Vector2 position, int frames, int age)> fingers = new List<(Vector2, int, int)>();
        static readonly List<Vector2> lifted = new List<Vector2>();
        internal static Touch[] touches = new Touch[0];
        internal static Vector3 mousePosition;

        /// <summary>Holds a key (or mouse button, as Mouse0..Mouse6) for the next <paramref name="frames"/> frames.</summary>
        public static void HoldKey(KeyCode key, int frames)
        {
            framesLeft[key] = frames;
        }

        public static void SetMousePosition(Vector2 position)
        {
            mousePosition = new Vector3(position.x, position.y, 0f);
        }

        /// <summary>Puts a finger down at a screen pixel for the next <paramref name="frames"/> frames; it lifts on the frame after.</summary>
        public static void AddTouch(Vector2 position, int frames)
        {
            fingers.Add((position, frames, 0));
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        internal static void BeginFrame()
        {
            heldBefore = new HashSet<KeyCode>(held);
            held.Clear();
            foreach (KeyCode k in framesLeft.Keys.ToArray())
            {
                if (framesLeft[k] <= 0)
                {
                    framesLeft.Remove(k);
                    continue;
                }
                held.Add(k);
                framesLeft[k]--;
            }
            List<Touch> list = new List<Touch>();
            // Finger ids here are the touch's index in this frame's list, so a finger's id drops
            // when an earlier touch ends. In Unity a finger keeps one fingerId from Began to
            // Ended.
            foreach (Vector2 p in lifted) list.Add(new Touch { fingerId = list.Count, position = p, rawPosition = p, phase = TouchPhase.Ended, tapCount = 1 });
            lifted.Clear();
            for (int i = 0; i < fingers.Count; i++)
            {
                var f = fingers[i];
                list.Add(new Touch { fingerId = list.Count, position = f.position, rawPosition = f.position, phase = f.age == 0 ? TouchPhase.Began : TouchPhase.Stationary, tapCount = 1, deltaTime = Time.deltaTime });
                f.age++;
                if (f.age >= f.frames)
                {
                    lifted.Add(f.position);
                    fingers.RemoveAt(i--);
                }
                else
                {
                    fingers[i] = f;
                }
            }
            touches = list.ToArray();
            if (touches.Length > 0)
            {
                mousePosition = touches[0].position;
                if (touches[0].phase != TouchPhase.Ended) held.Add(KeyCode.Mouse0);
            }
        }

        internal static bool Held(KeyCode key)
        {
            return held.Contains(key);
        }

        internal static bool HeldBefore(KeyCode key)
        {
            return heldBefore.Contains(key);
        }

        internal static bool AnyHeld()
        {
            return held.Count > 0;
        }

        internal static bool AnyDown()
        {
            return held.Any(k => !heldBefore.Contains(k));
        }

        /// <summary>A key by name, as Input.GetKey(string) reads it; a lone digit is the AlphaN key.</summary>
        public static KeyCode ParseKey(string name)
        {
            string n = name.Trim().ToLowerInvariant();
            switch (n)
            {
                case "space": return KeyCode.Space;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "escape": return KeyCode.Escape;
                case "return":
                case "enter": return KeyCode.Return;
                case "left shift": return KeyCode.LeftShift;
                case "right shift": return KeyCode.RightShift;
            }
            if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
            // This also takes KeyCode member names and numbers, such as "LeftControl", which
            // Unity's GetKey(string) rejects. Unity names such as "left ctrl" fail here and reach
            // the throw.
            if (Enum.TryParse(name, true, out KeyCode k)) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        internal static bool ButtonKeys(string name, Func<KeyCode, bool> test)
        {
            switch (name)
            {
                case "Fire1": return test(KeyCode.Mouse0) || test(KeyCode.LeftControl);
                case "Jump": return test(KeyCode.Space);
                case "Submit": return test(KeyCode.Return);
                case "Cancel": return test(KeyCode.Escape);
            }
            // An unknown button name gives false here, while Unity throws an ArgumentException for
            // a button that is not set up.
            return false;
        }

        internal static float Axis(string name)
        {
            if (axes.TryGetValue(name, out float v)) return v;
            // Keys give -1, 0 or 1 at once, without the easing toward the target that Unity's
            // GetAxis has for its default axes. An unknown axis name gives 0 here, where Unity
            // throws.
            switch (name)
            {
                case "Horizontal":
                    return (Held(KeyCode.RightArrow) || Held(KeyCode.D) ? 1f : 0f) - (Held(KeyCode.LeftArrow) || Held(KeyCode.A) ? 1f : 0f);
                case "Vertical":
                    return (Held(KeyCode.UpArrow) || Held(KeyCode.W) ? 1f : 0f) - (Held(KeyCode.DownArrow) || Held(KeyCode.S) ? 1f : 0f);
            }
            return 0f;
        }

        internal static void Reset()
        {
            held.Clear();
            heldBefore.Clear();
            framesLeft.Clear();
            axes.Clear();
            fingers.Clear();
            lifted.Clear();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }
}
