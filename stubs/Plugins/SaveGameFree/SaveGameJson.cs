// Stand-in for SaveGameFree (Bayat Games): its JSON serializer, here System.Text.Json with Unity's field rules.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    /// <summary>
    /// JSON options: public fields and [SerializeField] fields, not [NonSerialized] ones; public
    /// get/set properties of the game's own types; only fields for engine types (Vector3, Color, ...).
    /// </summary>
    internal static class SaveGameJson
    {
        internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityRules } }
        };

        static void UnityRules(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            Type type = info.Type;
            bool engineType = type.Assembly == typeof(Vector3).Assembly;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                object member = info.Properties[i].AttributeProvider;
                bool keep = member is FieldInfo field
                    ? !field.IsNotSerialized
                    : member is PropertyInfo property && !engineType && property.GetMethod != null && property.GetMethod.IsPublic && property.SetMethod != null && property.SetMethod.IsPublic;
                if (!keep) info.Properties.RemoveAt(i);
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.IsNotSerialized || field.GetCustomAttribute<SerializeField>() == null) continue;
                JsonPropertyInfo p = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
                p.Get = o => field.GetValue(o);
                p.Set = (o, v) => field.SetValue(o, v);
                info.Properties.Add(p);
            }
            if (info.CreateObject == null && !type.IsAbstract && !type.IsInterface && !type.IsValueType)
            {
                info.CreateObject = () => RuntimeHelpers.GetUninitializedObject(type);
            }
        }
    }
}
