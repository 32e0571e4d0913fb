// Part of the Unity engine stand-in: finds and calls script messages (Awake, Update, SendMessage targets...) by name, as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>Every method of that name, most derived first, one per signature.</summary>
        internal static MethodInfo[] Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    Type[] sig = m.GetParameters().Select(p => p.ParameterType).ToArray();
                    if (list.Any(o => o.GetParameters().Select(p => p.ParameterType).SequenceEqual(sig))) continue;
                    list.Add(m);
                }
            }
            found = list.ToArray();
            cache[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a lifecycle message with no arguments, if the script has it. Exceptions are logged, as Unity does.</summary>
        internal static object CallMessage(Object target, string name)
        {
            foreach (MethodInfo m in Find(target.GetType(), name))
            {
                if (m.GetParameters().Length == 0) return Invoke(target, m, null);
            }
            return null;
        }

        /// <summary>Calls a message with one argument (OnTriggerEnter(Collider) and the like), if the script has it.</summary>
        internal static void CallMessage(Object target, string name, object argument)
        {
            foreach (MethodInfo m in Find(target.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (argument == null || ps[0].ParameterType.IsInstanceOfType(argument)))
                {
                    Invoke(target, m, new[] { argument });
                    return;
                }
                if (ps.Length == 0)
                {
                    Invoke(target, m, null);
                    return;
                }
            }
        }

        /// <summary>SendMessage's rule: the method of that name that takes the value, or takes nothing.</summary>
        internal static bool Send(Object target, string name, object value)
        {
            MethodInfo[] methods = Find(target.GetType(), name);
            MethodInfo chosen = methods.FirstOrDefault(m => Accepts(m, value, value == null ? 0 : 1))
                ?? methods.FirstOrDefault(m => Accepts(m, value, value == null ? 1 : 0))
                ?? methods.FirstOrDefault(m => m.GetParameters().Length > 0 && m.GetParameters().All(p => p.HasDefaultValue));
            if (chosen == null) return false;
            ParameterInfo[] ps = chosen.GetParameters();
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                args[i] = i == 0 && (value != null || ps.Length == 1 && !ps[0].HasDefaultValue) ? value : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
                if (args[i] == null && ps[i].ParameterType.IsValueType) args[i] = Activator.CreateInstance(ps[i].ParameterType);
            }
            Invoke(target, chosen, args);
            return true;
        }

        static bool Accepts(MethodInfo m, object value, int count)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length != count) return false;
            return count == 0 || value == null || ps[0].ParameterType.IsInstanceOfType(value);
        }

        /// <summary>Calls a method by name with an optional argument (Invoke, StartCoroutine(string)).</summary>
        internal static object Call(Object target, string name, object value)
        {
            foreach (MethodInfo m in Find(target.GetType(), name))
            {
                int n = m.GetParameters().Length;
                if (value == null && n == 0) return Invoke(target, m, null);
                if (value != null && n == 1) return Invoke(target, m, new[] { value });
            }
            Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called.");
            return null;
        }

        internal static object Invoke(Object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
