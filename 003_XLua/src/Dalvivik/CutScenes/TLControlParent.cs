/*
 * Each frame, in edit mode too, moves this object to the world position of an object bound in a
 * timeline, or of a named child of that object. It can also place its first child once at a fixed
 * local offset, and it does nothing while this object has no children.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
    /// <summary>
    /// 放在被控物体第一个父节点位置  目前为了兼容NGUI Z轴坐标必须为负
    /// </summary>
    [ExecuteInEditMode()]
    public class TLControlParent : MonoBehaviour
    {
        public PlayableDirector Director;
        public int BindingIndex = -1;
        public string Child_Name = string.Empty;

        public bool Need_Offset = false;
        public SimpleTransform Offset;

        private Transform _control_entity;
        private Transform _binding_entity;

        void Update()
        {
            if (transform.childCount == 0)//被控对象目前作为父节点的子节点存在
            {
                return;
            }
            // The offset is applied only once because the child is cached, so later edits to
            // Offset do not reach it until that child is destroyed.
            if (Need_Offset && _control_entity == null)//目前只做最简单处理 直接找到第一个子节点作为被控对象
            {
                _control_entity = transform.GetChild(0);
                _control_entity.localPosition = Offset.Position;
                _control_entity.localRotation = Quaternion.Euler(Offset.Rotation);
                _control_entity.localScale = Offset.Scale;
            }

            if (_binding_entity == null)
            {
                // With the default of -1 no binding is looked up, and this object never moves.
                if (BindingIndex >= 0)
                {
                    var go = TimelineHelper.GetBindingObject<GameObject>(Director, BindingIndex);
                    if (go != null)
                    {
                        _binding_entity = go.transform;
                    }
                }
                if (_binding_entity != null && !string.IsNullOrEmpty(Child_Name))
                {
                    // If no child has that name the result is null, so the whole lookup runs again
                    // next frame.
                    _binding_entity = _binding_entity.Find(Child_Name);
                }

            }
            if (_binding_entity != null)
            {
                transform.position = _binding_entity.position;

            }
        }
    }
    /// <summary>
    /// Rotation holds Euler angles in degrees, as passed to Quaternion.Euler.
    /// </summary>
    [System.Serializable]
    public class SimpleTransform
    {
        public Vector3 Position = Vector3.zero;
        public Vector3 Rotation = Vector3.zero;
        public Vector3 Scale = Vector3.one;
    }
}
