// Stand-in for UnityEngine.GameObject (Unity engine): a node of the stand-in object tree holding components.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Only Cube and Plane exist in this stub; Unity also defines Sphere, Capsule, Cylinder and
    /// Quad.
    /// </summary>
    public enum PrimitiveType
    {
        Cube = 3,
        Plane = 4
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_Destroying;
        internal bool m_IsTemplate;
        internal string m_Tag = "Untagged";
        internal SceneData m_Scene;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            if (components == null)
                return;
            foreach (var type in components)
                AddComponent(type);
        }

        internal GameObject(string name, bool inScene)
        {
            m_Name = name ?? "";
            if (!inScene)
                return;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            m_Scene = SceneManager.ActiveSceneData;
            m_Scene.roots.Add(this);
        }

        internal static GameObject CreateTemplate(string name)
        {
            var go = new GameObject(name, false);
            go.m_IsTemplate = true;
            go.m_Transform = new Transform();
            go.m_Transform.m_GameObject = go;
            go.m_Components.Add(go.m_Transform);
            return go;
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any int is kept in this stub, unlike Unity, which accepts only layers 0 to 31 and logs
        /// an error for other values.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which raises an error when a
        /// tag is not defined in the tag manager.
        /// </summary>
        public string tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// A tag that is not defined just gives false in this stub, unlike Unity, which also
        /// reports an error.
        /// </summary>
        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public Scene scene
        {
            get { return m_Scene == null ? default(Scene) : new Scene(m_Scene.handle); }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || m_Destroying || m_IsTemplate || !m_ActiveSelf)
                    return false;
                var parent = (object)m_Transform == null ? null : m_Transform.m_Parent;
                return (object)parent == null || parent.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Destroyed || m_ActiveSelf == value)
                return;
            m_ActiveSelf = value;
            EngineLoop.RefreshHierarchy(this);
        }

        // ---------------------------------------------------------------- components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (m_Destroyed || componentType == null)
                return null;
            if (componentType.IsAbstract || componentType.IsInterface || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: cannot add a component of type '" + componentType.Name + "'");
                return null;
            }
            if (componentType == typeof(Transform))
                return m_Transform;
            if (componentType == typeof(RectTransform))
            {
                if (!(m_Transform is RectTransform))
                    m_Transform.ReplaceWith(new RectTransform());
                return m_Transform;
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && (object)GetComponent(componentType) != null)
                return null;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 != null && (object)GetComponent(req.m_Type0) == null)
                    AddComponent(req.m_Type0);
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            EngineLoop.RefreshComponent(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in m_Components)
            {
                if (!c.m_Destroyed && c is T)
                    results.Add((T)(object)c);
            }
        }

        void CollectOwn(Type type, List<Component> list)
        {
            foreach (var c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    list.Add(c);
            }
        }

        void CollectChildren(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            CollectOwn(type, list);
            foreach (var child in m_Transform.m_Children)
                child.m_GameObject.CollectChildren(type, includeInactive, list);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return null;
            var c = GetComponent(type);
            if ((object)c != null)
                return c;
            foreach (var child in m_Transform.m_Children)
            {
                c = child.m_GameObject.GetComponentInChildren(type, includeInactive);
                if ((object)c != null)
                    return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            var list = new List<Component>();
            CollectChildren(typeof(T), includeInactive, list);
            results.Clear();
            foreach (var c in list)
                results.Add((T)(object)c);
        }

        public Component GetComponentInParent(Type type, bool includeInactive)
        {
            for (var t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.m_GameObject.activeInHierarchy)
                    continue;
                var c = t.m_GameObject.GetComponent(type);
                if ((object)c != null)
                    return c;
            }
            return null;
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T), false);
        }

        // ---------------------------------------------------------------- messages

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
            bool received = SendOwn(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        bool SendOwn(string methodName, object value)
        {
            if (!activeInHierarchy)
                return false;
            bool received = false;
            foreach (var c in m_Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed)
                    continue;
                var method = EngineLoop.FindMessage(mb.GetType(), methodName, value);
                if (method == null)
                    continue;
                received = true;
                var args = method.GetParameters().Length == 0 ? null : new[] { value };
                EngineLoop.InvokeMethod(mb, method, args);
            }
            return received;
        }

        // ---------------------------------------------------------------- finding

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            if (name.IndexOf('/') >= 0)
            {
                bool fromRoot = name[0] == '/';
                var path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                var first = slash < 0 ? path : path.Substring(0, slash);
                var rest = slash < 0 ? null : path.Substring(slash + 1);
                foreach (var go in SceneManager.AllGameObjects())
                {
                    if (go.m_Name != first || (fromRoot && (object)go.m_Transform.m_Parent != null))
                        continue;
                    var target = rest == null ? go.m_Transform : go.m_Transform.Find(rest);
                    if ((object)target != null && target.m_GameObject.activeInHierarchy)
                        return target.m_GameObject;
                }
                return null;
            }
            foreach (var go in SceneManager.AllGameObjects())
            {
                if (go.m_Name == name && go.activeInHierarchy)
                    return go;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
        /// a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in SceneManager.AllGameObjects())
            {
                if (go.m_Tag == tag && go.activeInHierarchy)
                    list.Add(go);
            }
            return list.ToArray();
        }

        // Holds a MeshFilter and a MeshRenderer, as Unity's primitives do; no collider is added.
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            return new GameObject(type.ToString(), typeof(MeshFilter), typeof(MeshRenderer));
        }
    }
}
