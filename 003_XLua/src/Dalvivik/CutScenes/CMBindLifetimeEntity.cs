/*
 * Each frame, in edit mode as well as play mode, fills in whatever reference is still missing and
 * then stops for that frame: first the PlayableDirector from this object or a parent, then the
 * virtual camera on this object. Once both exist, it sets Follow and/or LookAt to the transform of
 * the GameObject bound at BindIndex in the director's timeline.
 */
using UnityEngine;
using Cinemachine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
    /// <summary>
    /// 绑定virtualcamera引用
    /// </summary>
    [ExecuteInEditMode()]
    public class CMBindLifetimeEntity : MonoBehaviour
    {
        [Header("如果没有手动拖会从父物体查找")]
        public PlayableDirector pDirector;

        public CinemachineVirtualCamera virtualCamera;
        [Header("需设置为PlayableDirector中bindings的index(从0开始)")]
        public int BindIndex = 0;
        public bool BindLookat = false;
        public bool BindFollow = false;

        void Update()
        {
            if (pDirector == null)
            {
                pDirector = GetComponentInParent<PlayableDirector>();
                return;
            }
            if (virtualCamera == null)
            {
                virtualCamera = GetComponent<CinemachineVirtualCamera>();
                return;
            }
            // Only an empty Follow is filled, so a target assigned by hand is kept; if no
            // GameObject is bound yet, the method returns, skips LookAt too, and retries next
            // frame.
            if (BindFollow && virtualCamera.Follow == null)
            {
                var go = TimelineHelper.GetBindingObject<GameObject>(pDirector, BindIndex);
                if (go == null)
                {
                    return;
                }
                virtualCamera.Follow = go.transform;
            }
            if (BindLookat && virtualCamera.LookAt == null)
            {
                var go = TimelineHelper.GetBindingObject<GameObject>(pDirector, BindIndex);
                if (go == null)
                {
                    return;
                }
                virtualCamera.LookAt = go.transform;
            }
        }
    }
}
