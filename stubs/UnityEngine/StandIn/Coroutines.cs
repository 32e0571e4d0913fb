// Part of the Unity engine stand-in: coroutines and Invoke, stepped by the frame loop as Unity steps them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityStandIn
{
    internal static class Coroutines
    {
        internal enum Phase
        {
            Update,
            FixedUpdate,
            EndOfFrame
        }

        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, root = routine };
            c.stack.Push(routine);
            running.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        Finish(c);
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    c.stack.Push(nested);
                    continue;
                }
                Wait(c, current);
                return;
            }
        }

        static void Wait(Coroutine c, object current)
        {
            c.waitingOn = current;
            c.phase = Phase.Update;
            c.resumeTime = 0f;
            switch (current)
            {
                case WaitForSeconds w:
                    c.resumeTime = Time.time + w.seconds;
                    break;
                case WaitForSecondsRealtime w:
                    c.resumeTime = Time.unscaledTime + w.waitTime;
                    break;
                case WaitForFixedUpdate _:
                    c.phase = Phase.FixedUpdate;
                    break;
                case WaitForEndOfFrame _:
                    c.phase = Phase.EndOfFrame;
                    break;
            }
            c.waitFrame = Time.frameCount;
        }

        static bool Ready(Coroutine c, Phase phase)
        {
            if (c.phase != phase) return false;
            switch (c.waitingOn)
            {
                case null:
                    return Time.frameCount > c.waitFrame;
                case WaitForSeconds _:
                    return Time.time >= c.resumeTime;
                case WaitForSecondsRealtime _:
                    return Time.unscaledTime >= c.resumeTime;
                case Coroutine other:
                    return other.done;
                case AsyncOperation op:
                    return op.isDone;
                case CustomYieldInstruction y:
                    return !y.keepWaiting;
                default:
                    return phase != Phase.Update || Time.frameCount > c.waitFrame;
            }
        }

        internal static void Resume(Phase phase)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (!c.done && Ready(c, phase)) Step(c);
            }
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            running.Remove(c);
        }

        internal static void Stop(Coroutine c)
        {
            if (c != null) Finish(c);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in running.Where(c => c.owner == owner && c.root == routine).ToArray()) Finish(c);
        }

        internal static void StopByName(MonoBehaviour owner, string methodName)
        {
            // This stops every coroutine whose iterator came from the named method, however it was
            // started; Unity's StopCoroutine with a name stops only those started by
            // StartCoroutine with that name.
            foreach (Coroutine c in running.Where(c => c.owner == owner && c.root.GetType().Name.Contains("<" + methodName + ">")).ToArray()) Finish(c);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in running.Where(c => ReferenceEquals(c.owner, owner)).ToArray()) Finish(c);
        }

        internal static void Clear()
        {
            running.Clear();
        }
    }

    internal static class Invokes
    {
        class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
        }

        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float delay, float repeat)
        {
            entries.Add(new Entry { owner = owner, method = method, time = Time.time + delay, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            entries.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return entries.Any(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static void Run()
        {
            foreach (Entry e in entries.OrderBy(x => x.time).ToArray())
            {
                if (e.time > Time.time + 1e-5f || !entries.Contains(e)) continue;
                if (e.owner == null)
                {
                    entries.Remove(e);
                    continue;
                }
                if (e.repeat > 0f) e.time += e.repeat;
                else entries.Remove(e);
                Messages.Call(e.owner, e.method, null);
            }
        }

        internal static void Clear()
        {
            entries.Clear();
        }
    }
}
