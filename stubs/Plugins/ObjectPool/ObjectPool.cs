// Stand-in for the free UnityPatterns ObjectPool script: the pool singleton (with the project's GetPooledList_Mine addition).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps, per prefab, the inactive copies waiting to be spawned again and remembers which prefab
/// each spawned copy came from. Created on demand (a GameObject "ObjectPool") when none is in the scene.
/// </summary>
public sealed class ObjectPool : MonoBehaviour
{
    static ObjectPool current;

    readonly Dictionary<GameObject, List<GameObject>> pooledObjects = new Dictionary<GameObject, List<GameObject>>(ReferenceEqualityComparer.Instance);
    readonly Dictionary<GameObject, GameObject> spawnedObjects = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);

    /// <summary>The pool of the scene: the one found there, else a new one.</summary>
    public static ObjectPool instance
    {
        get
        {
            if (current != null) return current;
            current = FindObjectOfType<ObjectPool>();
            if (current != null) return current;
            GameObject holder = new GameObject("ObjectPool");
            current = holder.AddComponent<ObjectPool>();
            return current;
        }
    }

    void Awake()
    {
        current = this;
    }

    /// <summary>The inactive copies of <paramref name="prefab"/> waiting in the pool (an empty list if it has none).</summary>
    public static List<GameObject> GetPooledList_Mine(GameObject prefab)
    {
        List<GameObject> result = new List<GameObject>();
        if (current == null || prefab == null) return result;
        if (current.pooledObjects.TryGetValue(prefab, out List<GameObject> list))
        {
            foreach (GameObject obj in list)
            {
                if (obj != null) result.Add(obj);
            }
        }
        return result;
    }

    /// <summary>Reuses an inactive copy of the prefab or makes a new one, places it under <paramref name="parent"/> and activates it.</summary>
    internal static GameObject Spawn(GameObject prefab, Transform parent, Vector3 localPosition, Quaternion localRotation)
    {
        ObjectPool pool = instance;
        if (!pool.pooledObjects.TryGetValue(prefab, out List<GameObject> list))
        {
            list = new List<GameObject>();
            pool.pooledObjects[prefab] = list;
        }
        GameObject obj = null;
        while (obj == null && list.Count > 0)
        {
            obj = list[0];
            list.RemoveAt(0);
        }
        if (obj == null) obj = Instantiate(prefab, parent);
        else obj.transform.SetParent(parent, false);
        Transform t = obj.transform;
        t.localPosition = localPosition;
        t.localRotation = localRotation;
        pool.spawnedObjects[obj] = prefab;
        obj.SetActive(true);
        return obj;
    }

    /// <summary>Deactivates a spawned copy and puts it back in its pool; an object that did not come from a pool is destroyed.</summary>
    internal static void Recycle(GameObject obj)
    {
        if (obj == null) return;
        if (current == null || !current.spawnedObjects.TryGetValue(obj, out GameObject prefab))
        {
            Destroy(obj);
            return;
        }
        current.spawnedObjects.Remove(obj);
        if (!current.pooledObjects.TryGetValue(prefab, out List<GameObject> list))
        {
            list = new List<GameObject>();
            current.pooledObjects[prefab] = list;
        }
        list.Add(obj);
        obj.transform.SetParent(current.transform, false);
        obj.SetActive(false);
    }
}
