// Stand-in for the Reorderable List inspector asset: marks a list or array field that the inspector draws without drag-reordering.
using System;

namespace UnityEngine
{
    /// <summary>Marks a list or array field the inspector shows as a plain (not reorderable) list.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class NotReorderableAttribute : PropertyAttribute
    {
    }
}
