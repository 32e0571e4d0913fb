// Stand-in for the EditorButton inspector asset: marks a method that the inspector shows as a button (the player's `send` calls it).
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class EditorButtonAttribute : PropertyAttribute
{
}
