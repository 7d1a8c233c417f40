// Stand-in for UnityEngine.Object (Unity engine): identity, names, Instantiate and Destroy over the stand-in object tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Only four members exist in this stub; Unity also defines None, HideInInspector,
    /// DontSaveInEditor, NotEditable and DontUnloadUnusedAsset, whose bits make up DontSave and
    /// HideAndDontSave.
    /// </summary>
    [Flags]
    public enum HideFlags
    {
        HideInHierarchy = 1,
        DontSaveInBuild = 16,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public class Object
    {
        static int s_NextInstanceID;

        /// <summary>
        /// IDs here come from one counter and so are positive and rising, unlike Unity, which gives
        /// objects created at runtime negative instance IDs.
        /// </summary>
        internal int m_InstanceID = Interlocked.Increment(ref s_NextInstanceID);
        internal bool m_Destroyed;
        internal string m_Name = "";

        public Object()
        {
        }

        public string name
        {
            get
            {
                var c = this as Component;
                if (c != null && (object)c.m_GameObject != null)
                    return c.m_GameObject.m_Name;
                return m_Name;
            }
            set
            {
                var c = this as Component;
                if (c != null && (object)c.m_GameObject != null)
                    c.m_GameObject.m_Name = value;
                else
                    m_Name = value;
            }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return m_InstanceID;
        }

        public override int GetHashCode()
        {
            return m_InstanceID;
        }

        public override bool Equals(object other)
        {
            var o = other as Object;
            if ((object)o == null && other != null)
                return false;
            return CompareBaseObjects(this, o);
        }

        public override string ToString()
        {
            if (m_Destroyed)
                return "null";
            return name + " (" + GetType().FullName + ")";
        }

        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = (object)lhs == null || lhs.m_Destroyed;
            bool rhsNull = (object)rhs == null || rhs.m_Destroyed;
            if (lhsNull && rhsNull)
                return true;
            if (lhsNull || rhsNull)
                return false;
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y)
        {
            return CompareBaseObjects(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !CompareBaseObjects(x, y);
        }

        public static implicit operator bool(Object exists)
        {
            return !CompareBaseObjects(exists, null);
        }

        // ---------------------------------------------------------------- Instantiate

        public static Object Instantiate(Object original)
        {
            CheckOriginal(original);
            return ObjectCloner.Clone(original, null, false, null, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Instantiate(original, parent, false);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            CheckOriginal(original);
            return ObjectCloner.Clone(original, parent, instantiateInWorldSpace, null, null);
        }

        /// <summary>
        /// Has no overloads taking a position and rotation in this stub, unlike Unity's
        /// Instantiate, so every call here passes null for both to ObjectCloner.Clone.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }

        static void CheckOriginal(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
        }

        // Called on a fresh copy made by Instantiate (engine-side state that must not be shared).
        internal virtual void ResetEngineState()
        {
        }

        internal Object CloneShallow()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_InstanceID = Interlocked.Increment(ref s_NextInstanceID);
            copy.m_Destroyed = false;
            return copy;
        }

        // ---------------------------------------------------------------- Destroy

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null)
                return;
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        /// <summary>
        /// The allowDestroyingAssets flag is ignored in this stub, unlike Unity, which refuses to
        /// destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (obj == null)
                return;
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target == null)
                return;
            var go = target as GameObject;
            if ((object)go == null && target is Component)
                go = ((Component)target).gameObject;
            if ((object)go == null)
                return;
            if ((object)go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            SceneManagement.SceneManager.MoveToDontDestroyOnLoad(go);
        }

        // ---------------------------------------------------------------- Find

        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in SceneManagement.SceneManager.AllGameObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    found.Add(go);
                foreach (var c in go.m_Components)
                {
                    if (type.IsInstanceOfType(c))
                        found.Add(c);
                }
            }
            var array = (Object[])Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), found.Count);
            for (int i = 0; i < found.Count; i++)
                array[i] = found[i];
            return array;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return (T[])FindObjectsOfType(typeof(T));
        }

        [Obsolete("use Object.FindObjectsOfType instead.")]
        public static Object[] FindSceneObjectsOfType(Type type)
        {
            return FindObjectsOfType(type);
        }
    }

    // Copies a GameObject hierarchy (or a single object) for Object.Instantiate.
    static class ObjectCloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            var go = original as GameObject;
            var comp = original as Component;
            if ((object)go == null && (object)comp == null)
            {
                var copy = original.CloneShallow();
                copy.m_Name = original.m_Name + "(Clone)";
                copy.ResetEngineState();
                var so = copy as ScriptableObject;
                if ((object)so != null)
                    EngineLoop.SendScriptableCreated(so);
                return copy;
            }

            var srcRoot = (object)go != null ? go : comp.gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var cloneRoot = CloneTree(srcRoot, map);
            cloneRoot.m_Name = srcRoot.m_Name + "(Clone)";

            foreach (var pair in map)
            {
                if (pair.Value is Component && !(pair.Value is Transform))
                    RemapFields(pair.Value, map);
            }

            var t = cloneRoot.transform;
            var srcT = srcRoot.transform;
            if ((object)parent != null)
            {
                cloneRoot.m_Scene = parent.gameObject.m_Scene;
                t.AttachRaw(parent);
                if (position.HasValue)
                {
                    t.position = position.Value;
                    t.rotation = rotation.Value;
                }
                else if (worldSpace)
                {
                    t.position = srcT.position;
                    t.rotation = srcT.rotation;
                    t.SetWorldScale(srcT.lossyScale);
                }
            }
            else
            {
                cloneRoot.m_Scene = SceneManagement.SceneManager.ActiveSceneData;
                cloneRoot.m_Scene.roots.Add(cloneRoot);
                if (position.HasValue)
                {
                    t.localPosition = position.Value;
                    t.localRotation = rotation.Value;
                }
                else
                {
                    t.localPosition = srcT.position;
                    t.localRotation = srcT.rotation;
                }
            }
            SetSceneRecursive(cloneRoot, cloneRoot.m_Scene);
            EngineLoop.RefreshHierarchy(cloneRoot);

            if ((object)comp != null)
                return map[comp];
            return cloneRoot;
        }

        static void SetSceneRecursive(GameObject go, SceneManagement.SceneData scene)
        {
            go.m_Scene = scene;
            foreach (var child in go.transform.m_Children)
                SetSceneRecursive(child.gameObject, scene);
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.m_Name, false);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.layer = src.layer;
            dst.m_Tag = src.m_Tag;
            dst.hideFlags = src.hideFlags;
            map[src] = dst;

            var srcT = src.transform;
            var dstT = srcT is RectTransform ? new RectTransform() : new Transform();
            dstT.CopyLocalFrom(srcT);
            dstT.m_GameObject = dst;
            dst.m_Transform = dstT;
            dst.m_Components.Add(dstT);
            map[srcT] = dstT;

            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                    continue;
                // MemberwiseClone copies every field, including private fields that are not
                // serialized, and shares referenced class instances with the source. Unity's
                // Instantiate copies through serialization instead, so in Unity such fields start
                // at their defaults and serialized classes are copied deeply.
                var cc = (Component)c.CloneShallow();
                cc.m_GameObject = dst;
                cc.ResetEngineState();
                dst.m_Components.Add(cc);
                map[c] = cc;
            }

            foreach (var child in srcT.m_Children)
            {
                if (child.gameObject.m_Destroyed)
                    continue;
                var childClone = CloneTree(child.gameObject, map);
                childClone.transform.m_Parent = dstT;
                dstT.m_Children.Add(childClone.transform);
            }
            return dst;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] FieldsOf(Type type)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields))
                return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var ft = f.FieldType;
                    if (typeof(Object).IsAssignableFrom(ft) || ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)))
                        list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        static void RemapFields(object target, Dictionary<Object, Object> map)
        {
            foreach (var f in FieldsOf(target.GetType()))
            {
                var value = f.GetValue(target);
                if (value == null)
                    continue;
                var obj = value as Object;
                if ((object)obj != null)
                {
                    Object mapped;
                    if (map.TryGetValue(obj, out mapped))
                        f.SetValue(target, mapped);
                    continue;
                }
                var array = value as Array;
                if (array != null)
                {
                    if (array.Rank != 1)
                        continue;
                    var copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++)
                    {
                        var e = copy.GetValue(i) as Object;
                        Object mapped;
                        if ((object)e != null && map.TryGetValue(e, out mapped))
                            copy.SetValue(mapped, i);
                    }
                    f.SetValue(target, copy);
                    continue;
                }
                var list = value as IList;
                if (list != null)
                {
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                    {
                        var e = item as Object;
                        Object mapped;
                        if ((object)e != null && map.TryGetValue(e, out mapped))
                            copy.Add(mapped);
                        else
                            copy.Add(item);
                    }
                    f.SetValue(target, copy);
                }
            }
        }
    }
}
