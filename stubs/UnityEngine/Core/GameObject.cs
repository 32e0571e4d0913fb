// Stand-in for UnityEngine.GameObject (Unity engine): components, activation, tags, layers, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
    /// <summary>
    /// Each object keeps its components in a list, and the constructor puts the Transform first
    /// after registering the object with EngineLoop. Lookups skip components flagged as destroyed.
    /// Searches of children recurse through the Transform, and searches of parents walk up it.
    /// Scene membership and prefab-asset status are read from the root object. SetActive and
    /// AddComponent report their changes through EngineLoop.RefreshHierarchy and
    /// EngineLoop.Refresh.
    /// </summary>
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfValue = true;
        [NonSerialized] internal int sceneHandle;
        [NonSerialized] internal bool isPrefabAsset;
        [NonSerialized] Transform transformValue;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, null)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            tag = "Untagged";
            sceneHandle = EngineLoop.CreationSceneHandle;
            isPrefabAsset = EngineLoop.CreatingAssets;
            EngineLoop.RegisterGameObject(this);
            transformValue = (Transform)AddComponentInternal(typeof(Transform));
            if (components != null)
            {
                foreach (Type t in components) AddComponent(t);
            }
        }

        public Transform transform
        {
            get { return transformValue; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any string is stored here, and FindGameObjectsWithTag gives an empty array for an
        /// unknown tag. Unity rejects tags that are not defined in the project.
        /// </summary>
        public string tag { get; set; }
        /// <summary>
        /// Unlike Unity, which accepts only layers 0 to 31, this stub does no range check.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfValue) return false;
                Transform p = transformValue.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        /// <summary>Active in hierarchy and part of a loaded scene (a prefab asset never is).</summary>
        internal bool IsLive
        {
            get { return !IsAsset && activeInHierarchy; }
        }

        internal bool IsAsset
        {
            get { return transformValue.root.gameObject.isPrefabAsset; }
        }

        public SceneManagement.Scene scene
        {
            get { return new SceneManagement.Scene(transformValue.root.gameObject.sceneHandle); }
        }

        internal void SetSceneRecursive(int handle)
        {
            sceneHandle = handle;
            foreach (Transform child in transformValue) child.gameObject.SetSceneRecursive(handle);
        }

        public void SetActive(bool value)
        {
            ThrowIfDestroyed();
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            EngineLoop.RefreshHierarchy(this);
        }

        public bool CompareTag(string tagName)
        {
            return tag == tagName;
        }

        #region Components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Unity's MissingReferenceException for a destroyed object that is still used.</summary>
        void ThrowIfDestroyed()
        {
            if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
        }

        public Component AddComponent(Type componentType)
        {
            ThrowIfDestroyed();
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform))
            {
                if (componentType == typeof(RectTransform) && !(transformValue is RectTransform)) return ReplaceWithRectTransform();
                return transformValue;
            }
            Component c = AddComponentInternal(componentType);
            EngineLoop.Refresh(c);
            return c;
        }

        internal Component AddComponentInternal(Type componentType, bool addRequired = true)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Cloner.InitializeSerializedFields(c);
            c.gameObjectValue = this;
            components.Add(c);
            EngineLoop.RegisterComponent(c);
            if (!addRequired) return c;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && GetComponent(t) == null) AddComponent(t);
                }
            }
            return c;
        }

        RectTransform ReplaceWithRectTransform()
        {
            Transform old = transformValue;
            RectTransform rt = new RectTransform();
            rt.gameObjectValue = this;
            rt.CopyFrom(old);
            components[components.IndexOf(old)] = rt;
            transformValue = rt;
            return rt;
        }

        internal void RemoveComponent(Component c)
        {
            components.Remove(c);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(GetComponents<T>());
        }

        public Component[] GetComponents(Type type)
        {
            return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentsInChildren(type, false).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            results.AddRange(GetComponentsInChildren<T>(includeInactive));
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(GetComponents(type));
            foreach (Transform child in transformValue) child.gameObject.CollectInChildren(type, includeInactive, found);
        }

        public T GetComponentInParent<T>()
        {
            return GetComponentsInParent<T>(false).FirstOrDefault();
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return GetComponentsInParent<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            for (Transform t = transformValue; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.GetComponents<T>());
            }
            return found.ToArray();
        }

        #endregion

        #region Find

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string trimmed = name.TrimStart('/');
            string[] parts = trimmed.Split('/');
            foreach (GameObject go in EngineLoop.LiveGameObjects())
            {
                if (name.StartsWith("/") && go.transform.parent != null) continue;
                if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.name == parts[i];
                }
                if (match && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.LiveGameObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        #endregion

        #region Messages

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour && Messages.Send(c, methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// The options argument is ignored, and every object gets DontRequireReceiver, so no
        /// missing-receiver error is ever logged. Unity logs one when RequireReceiver finds no
        /// handler.
        /// </summary>
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = transformValue; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Options are ignored here as well, so a broadcast that nobody handles logs nothing.
        /// </summary>
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (Transform t in transformValue.GetComponentsInChildren<Transform>(true)) t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
        }

        #endregion

        /// <summary>
        /// Unlike Unity, the primitive gets no collider, and its mesh is a new empty one with unit
        /// bounds instead of the built-in shape.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = type.ToString(), bounds = new Bounds(Vector3.zero, Vector3.one) };
            go.AddComponent<MeshRenderer>();
            return go;
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public enum PrimitiveType
    {
        Sphere,
        Capsule,
        Cylinder,
        Cube,
        Plane,
        Quad
    }
}
