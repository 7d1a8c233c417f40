// Stand-in for UnityEngine.Transform and RectTransform (Unity engine): parenting and local/world transforms with real maths.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        Vector3 m_LocalPosition = Vector3.zero;
        Quaternion m_LocalRotation = Quaternion.identity;
        Vector3 m_LocalScale = Vector3.one;

        internal Transform()
        {
        }

        public bool hasChanged { get; set; }

        public int hierarchyCapacity { get; set; } = 1;

        internal void CopyLocalFrom(Transform src)
        {
            m_LocalPosition = src.m_LocalPosition;
            m_LocalRotation = src.m_LocalRotation;
            m_LocalScale = src.m_LocalScale;
            hasChanged = src.hasChanged;
            var r = this as RectTransform;
            var sr = src as RectTransform;
            if ((object)r != null && (object)sr != null)
                r.CopyRectFrom(sr);
        }

        // Swaps this transform for another one (Transform -> RectTransform) keeping place and children.
        internal void ReplaceWith(Transform other)
        {
            var go = m_GameObject;
            other.CopyLocalFrom(this);
            other.m_GameObject = go;
            other.m_Parent = m_Parent;
            if ((object)m_Parent != null)
                m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = other;
            foreach (var child in m_Children)
            {
                child.m_Parent = other;
                other.m_Children.Add(child);
            }
            m_Children.Clear();
            m_Parent = null;
            go.m_Components[go.m_Components.IndexOf(this)] = other;
            go.m_Transform = other;
            m_Destroyed = true;
        }

        // ---------------------------------------------------------------- local values

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; hasChanged = true; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; hasChanged = true; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; hasChanged = true; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        // ---------------------------------------------------------------- world values

        public Vector3 position
        {
            get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { localPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { localRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// Multiplies parent and local scales component by component and ignores rotation. Unity
        /// derives lossyScale from the world matrix, so under a rotated parent with non-uniform
        /// scale the two give different values.
        /// </summary>
        public Vector3 lossyScale
        {
            get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        internal void SetWorldScale(Vector3 world)
        {
            var ps = (object)m_Parent == null ? Vector3.one : m_Parent.lossyScale;
            localScale = new Vector3(Div(world.x, ps.x), Div(world.y, ps.y), Div(world.z, ps.z));
        }

        static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
                return (object)m_Parent == null ? local : m_Parent.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return localToWorldMatrix.inverse; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        // ---------------------------------------------------------------- conversions

        public Vector3 TransformPoint(Vector3 position)
        {
            return localToWorldMatrix.MultiplyPoint3x4(position);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            return worldToLocalMatrix.MultiplyPoint3x4(position);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        // ---------------------------------------------------------------- movement

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            if (relativeTo == Space.World)
                position += translation;
            else
                position += TransformDirection(translation);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
            if (relativeTo == Space.Self)
                localRotation = localRotation * q;
            else
                rotation = q * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position, Vector3.up);
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var dir = worldPosition - position;
            if (dir.sqrMagnitude > 0f)
                rotation = Quaternion.LookRotation(dir, worldUp);
        }

        // ---------------------------------------------------------------- hierarchy

        public Transform parent
        {
            get { return m_Parent; }
            // Goes straight to SetParent with worldPositionStays true and logs nothing. Unity logs
            // a warning when this property is set on a RectTransform and suggests SetParent
            // instead.
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count)
                throw new UnityException("Transform child out of bounds");
            return m_Children[index];
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent == (object)m_Parent)
                return;
            for (var t = parent; (object)t != null; t = t.m_Parent)
            {
                if ((object)t == this)
                {
                    Debug.LogError("Cannot set the parent of the GameObject '" + name + "' to itself or one of its children.");
                    return;
                }
            }
            Vector3 pos = Vector3.zero, scale = Vector3.one;
            Quaternion rot = Quaternion.identity;
            if (worldPositionStays)
            {
                pos = position;
                rot = rotation;
                scale = lossyScale;
            }
            Detach();
            var go = m_GameObject;
            if ((object)parent == null)
            {
                if (go.m_Scene != null)
                    go.m_Scene.roots.Add(go);
            }
            else
            {
                AttachRaw(parent);
                SetSceneDeep(this, parent.m_GameObject.m_Scene);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                SetWorldScale(scale);
            }
            hasChanged = true;
            EngineLoop.RefreshHierarchy(go);
        }

        static void SetSceneDeep(Transform t, SceneManagement.SceneData scene)
        {
            t.m_GameObject.m_Scene = scene;
            foreach (var c in t.m_Children)
                SetSceneDeep(c, scene);
        }

        internal void AttachRaw(Transform parent)
        {
            m_Parent = parent;
            parent.m_Children.Add(this);
        }

        // Takes this transform out of its parent's children or its scene's roots.
        internal void Detach()
        {
            if ((object)m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent = null;
            }
            else if (m_GameObject.m_Scene != null)
            {
                m_GameObject.m_Scene.roots.Remove(m_GameObject);
            }
        }

        List<Transform> SiblingList(out List<GameObject> roots)
        {
            roots = null;
            if ((object)m_Parent != null)
                return m_Parent.m_Children;
            if (m_GameObject.m_Scene != null)
                roots = m_GameObject.m_Scene.roots;
            return null;
        }

        public void SetSiblingIndex(int index)
        {
            List<GameObject> roots;
            var list = SiblingList(out roots);
            if (list != null)
                MoveIn(list, this, index);
            else if (roots != null)
                MoveIn(roots, m_GameObject, index);
        }

        static void MoveIn<T>(List<T> list, T item, int index)
        {
            list.Remove(item);
            if (index < 0)
                index = 0;
            if (index > list.Count)
                index = list.Count;
            list.Insert(index, item);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public Transform Find(string n)
        {
            if (n == null)
                throw new ArgumentNullException("name");
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0)
                    continue;
                Transform found = null;
                foreach (var child in t.m_Children)
                {
                    if (child.m_GameObject.m_Name == part)
                    {
                        found = child;
                        break;
                    }
                }
                if ((object)found == null)
                    return null;
                t = found;
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy taken at this moment, so children added or removed during the loop
            // are not seen. Unity's enumerator reads childCount and GetChild live at each step.
            return m_Children.ToArray().GetEnumerator();
        }
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// This stub declares no members here, whereas Unity's Edge has Left, Right, Top and
        /// Bottom, so no edge value can be named.
        /// </summary>
        public enum Edge
        {
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        internal void CopyRectFrom(RectTransform src)
        {
            m_AnchorMin = src.m_AnchorMin;
            m_AnchorMax = src.m_AnchorMax;
            m_Pivot = src.m_Pivot;
            m_SizeDelta = src.m_SizeDelta;
        }

        Rect ParentRect
        {
            get
            {
                var p = m_Parent as RectTransform;
                return (object)p == null ? new Rect(0f, 0f, 0f, 0f) : p.rect;
            }
        }

        Vector2 AnchorReference
        {
            get
            {
                var pr = ParentRect;
                var a = new Vector2(Mathf.Lerp(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x), Mathf.Lerp(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y));
                return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
            }
        }

        public Vector2 anchoredPosition
        {
            get
            {
                var lp = localPosition;
                var r = AnchorReference;
                return new Vector2(lp.x - r.x, lp.y - r.y);
            }
            set
            {
                var r = AnchorReference;
                localPosition = new Vector3(value.x + r.x, value.y + r.y, localPosition.z);
            }
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set { var a = anchoredPosition; m_AnchorMin = value; anchoredPosition = a; }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { var a = anchoredPosition; m_AnchorMax = value; anchoredPosition = a; }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set { var a = anchoredPosition; m_Pivot = value; anchoredPosition = a; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; hasChanged = true; }
        }

        public Rect rect
        {
            get
            {
                var pr = ParentRect;
                float w = m_SizeDelta.x + pr.width * (m_AnchorMax.x - m_AnchorMin.x);
                float h = m_SizeDelta.y + pr.height * (m_AnchorMax.y - m_AnchorMin.y);
                return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
            }
        }

        /// <summary>
        /// Writes four entries without checking the array, so a null or shorter array throws here.
        /// Unity logs an error and returns without writing anything; GetWorldCorners inherits the
        /// same difference.
        /// </summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            var m = localToWorldMatrix;
            for (int i = 0; i < 4; i++)
                fourCornersArray[i] = m.MultiplyPoint3x4(fourCornersArray[i]);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var pr = ParentRect;
            int i = (int)axis;
            var sd = m_SizeDelta;
            if (i == 0)
                sd.x = size - pr.width * (m_AnchorMax.x - m_AnchorMin.x);
            else
                sd.y = size - pr.height * (m_AnchorMax.y - m_AnchorMin.y);
            sizeDelta = sd;
        }
    }
}
