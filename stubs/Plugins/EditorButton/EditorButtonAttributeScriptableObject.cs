// Stand-in for the EditorButton inspector asset, ScriptableObject variant: marks a ScriptableObject method that the inspector shows as a button.
using System;
using UnityEngine;

/// <summary>Marks a method of a ScriptableObject as an inspector button.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class EditorButtonAttributeScriptableObject : PropertyAttribute
{
}
