// Stand-in for the free UnityPatterns ObjectPool script: the Spawn / Recycle extension methods.
using UnityEngine;

/// <summary>Spawn and Recycle through the scene's <see cref="ObjectPool"/>.</summary>
public static class ObjectPoolExtensions
{
    /// <summary>Spawns a copy at the origin, with no parent; its OnEnable has run when this returns.</summary>
    public static GameObject Spawn(this GameObject prefab)
    {
        return ObjectPool.Spawn(prefab, null, Vector3.zero, Quaternion.identity);
    }

    /// <summary>Spawns a copy under <paramref name="parent"/> at local position zero and no local rotation.</summary>
    public static GameObject Spawn(this GameObject prefab, Transform parent)
    {
        return ObjectPool.Spawn(prefab, parent, Vector3.zero, Quaternion.identity);
    }

    /// <summary>Spawns a copy under <paramref name="parent"/> with the given local position and rotation.</summary>
    public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 position, Quaternion rotation)
    {
        return ObjectPool.Spawn(prefab, parent, position, rotation);
    }

    /// <summary>Returns a spawned copy to its pool (deactivated); destroys an object that was not spawned.</summary>
    public static void Recycle(this GameObject obj)
    {
        ObjectPool.Recycle(obj);
    }

    /// <summary>Recycles the component's GameObject.</summary>
    public static void Recycle<T>(this T obj) where T : Component
    {
        if (obj != null) ObjectPool.Recycle(obj.gameObject);
    }
}
