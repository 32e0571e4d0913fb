// Part of the Unity engine stand-in: Instantiate's copy of an object with its hierarchy and serialized fields, as Unity makes it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                ScriptableObject copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                copy.name = so.name + "(Clone)";
                CopyFields(so, copy, new Dictionary<Object, Object>());
                EngineLoop.ScriptableObjectCreated(copy);
                return copy;
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Any other object, such as a material, comes back as the same instance here, where
            // Unity's Instantiate returns a new copy.
            if (source == null) return original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            EngineLoop.BeginDefer();
            GameObject clone;
            try
            {
                clone = CopyHierarchy(source, map);
                clone.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                {
                    if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
                }
                Transform t = clone.transform;
                if (parent != null)
                {
                    if (position.HasValue || worldPositionStays)
                    {
                        t.SetParent(parent, true);
                    }
                    else
                    {
                        Transform src = source.transform;
                        t.SetParent(parent, false);
                        t.localPosition = src.localPosition;
                        t.localRotation = src.localRotation;
                        t.localScale = src.localScale;
                    }
                }
                if (position.HasValue) t.position = position.Value;
                if (rotation.HasValue) t.rotation = rotation.Value;
            }
            finally
            {
                EngineLoop.EndDefer(false);
            }
            return original is Component ? map[original] : clone;
        }

        static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelf;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                Component target = c is Transform ? (c is RectTransform ? copy.AddComponent<RectTransform>() : copy.transform) : copy.AddComponentInternal(c.GetType(), false);
                map[c] = target;
            }
            Transform st = source.transform;
            copy.transform.localPosition = st.localPosition;
            copy.transform.localRotation = st.localRotation;
            copy.transform.localScale = st.localScale;
            foreach (Transform child in st.children)
            {
                GameObject childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>Copies the fields Unity serializes, pointing references into the copied hierarchy at the copies.</summary>
        internal static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            if (from is Transform) return;
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!engineType && !IsSerialized(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, 0, engineType));
                }
            }
        }

        /// <summary>
        /// What Unity's serializer gives a new script or asset: serialized fields left null become
        /// an empty string, an empty list or array, or a new instance of their serializable class.
        /// </summary>
        internal static void InitializeSerializedFields(object obj, int depth = 0)
        {
            if (depth > 7) return;
            for (Type t = obj.GetType(); t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute)) || !IsSerialized(f)) continue;
                    if (f.GetValue(obj) != null) continue;
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string)) value = "";
                    else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                    else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        value = Activator.CreateInstance(ft);
                        InitializeSerializedFields(value, depth + 1);
                    }
                    if (value != null) f.SetValue(obj, value);
                }
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) && !f.IsDefined(typeof(SerializeReference))) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract && !typeof(Object).IsAssignableFrom(type)) return false;
            // A list or array of lists or arrays passes here, though Unity serializes no nested
            // collection.
            if (type.IsArray) return type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType());
            if (type.IsGenericType)
            {
                return type.GetGenericTypeDefinition() == typeof(List<>) && IsSerializableType(type.GetGenericArguments()[0]);
            }
            return type.Assembly == typeof(Object).Assembly || type.IsDefined(typeof(SerializableAttribute), false);
        }

        static object CopyValue(object value, Type declared, Dictionary<Object, Object> map, int depth, bool engineType)
        {
            // A null stays null in the copy; outside SerializeReference fields, Unity's serializer
            // writes a null string, array, list or serializable class back as an empty one.
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            // The copy takes the value's own class, and the declared type is never read; Unity
            // rebuilds a plain serialized field as its declared class, so a subclass's extra data
            // is lost there.
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate) return value;
            if (depth > 7) return null;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), type.GetElementType(), map, depth + 1, engineType), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(CopyValue(item, type.GetGenericArguments()[0], map, depth + 1, engineType));
                return list;
            }
            if (value is UnityEventBase ev) return ev.CloneFor(map);
            if (type.IsValueType && type.Assembly == typeof(Object).Assembly) return value;
            if (!engineType && !type.IsDefined(typeof(SerializableAttribute), false)) return value;
            if (engineType && !type.IsDefined(typeof(SerializableAttribute), false) && !type.IsValueType) return value;
            object result = type.IsValueType ? value : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    // Every field of a nested class is copied here, private and readonly ones too,
                    // unless it is constant or NonSerialized; Unity copies only the fields it
                    // serializes and leaves the others as the new instance's defaults.
                    if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    f.SetValue(result, CopyValue(f.GetValue(value), f.FieldType, map, depth + 1, engineType));
                }
            }
            return result;
        }
    }
}
