/*
 * Fades the take camera's view to black and back while the actor and the black-screen effect root
 * stay visible. An overlay camera under the take camera renders a camera-facing plane with the
 * clip's material, plus the objects moved to a reserved exclude layer, while the take camera's
 * culling mask is narrowed. The original mask and each excluded object's layer are saved on entry
 * and restored on exit, interrupt or destroy, before the overlay objects are destroyed. Each
 * update picks the fade-in, black or fade-out phase from PlayTime and sets the material's _State
 * and _Alpha.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 黑屏效果
    /// </summary>
    public class BlackScreenPlayClip : TakePlayClip
    {
        /// <summary>
        /// Holds the target camera's culling mask from before the effect and the original layer of
        /// every excluded object, which together are used to undo the effect.
        /// </summary>
        private class SaveData
        {
            public int CullingMask;
            public Dictionary<GameObject, int> ExcludesLayer;
        }

        //淡入时间
        public float FadeInTime = 0.2f;
        //淡出时间
        public float FadeOutTime = 0.2f;
        //纯黑时间
        public float BlackTime = 1;

        public Camera TargetCamera;
        public GameObject[] Excludes;
        public Material Material;


        private Camera _camera;

        private SaveData _save_data;



        private GameObject _plane;

        private float _start_time;
        private float _all_time;

        /// <summary>
        /// Layer indexes looked up by name in _Start. They are static, so all instances share the
        /// result of the last lookup.
        /// </summary>
        public static int PlaneLayer;
        public static int ExcludeLayer;



        public BlackScreenPlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data):base(take_play, track, data) {
        }
        protected BlackScreenClipData data { get { return (BlackScreenClipData)ClipData; } }

        public override void OnInitialize()
        {
            base.OnInitialize();
            FadeInTime = Mathf.Max(0, data.BlendIn);
            FadeOutTime = Mathf.Max(0, data.BlendOut);
            // The black time is whatever remains after both fades and never drops below zero.
            // Example: Length 2, BlendIn 0.5 and BlendOut 0.3 give 0.5 of fade-in, 1.2 of black
            // and 0.3 of fade-out.
            BlackTime = Mathf.Max(0, data.Length - FadeInTime - FadeOutTime);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            TargetCamera = take_play.TakeCamera;
            Material = data.Material;
            // The excluded roots are the actor and the effect root; they and all their children
            // are drawn over the black.
            Excludes = new GameObject[] { take_play.Actor.GameObject, take_play.Black_Screen_Effect_Root.gameObject };
            TargetCamera.gameObject.SetActive(false);
            _SaveBefore();
            _Start();
            TargetCamera.gameObject.SetActive(true);
        }

        public override void OnExit()
        {
            base.OnExit();
            _RevertAfter();
            _DestoryObject();
        }
        public override void OnInterrupt()
        {
            base.OnInterrupt();
            _RevertAfter();
            _DestoryObject();
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            _RevertAfter();
            _DestoryObject();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // Objects that appear under the excluded roots after entry are caught here. Their
            // current layer is recorded before they move to ExcludeLayer, so _RevertAfter can
            // restore it.
            _EachTransform(m =>
            {
                if (_save_data != null && !_save_data.ExcludesLayer.ContainsKey(m) && m.layer != ExcludeLayer)
                {
                    _save_data.ExcludesLayer.Add(m, m.layer);
                    m.layer = ExcludeLayer;
                }
            });
            if (_camera != null)
            {
                // The plane sits just beyond the near clip plane. Rotate(90,0,0) turns the
                // primitive plane, whose surface lies in its local XZ plane, to face the camera.
                float distance = _camera.nearClipPlane + 0.01f;
                _plane.transform.position = _camera.transform.position + _camera.transform.forward * distance;
                _plane.transform.LookAt(_camera.transform);
                _plane.transform.Rotate(90, 0, 0);

                // The frustum height at that distance is 2*tan(fov/2)*distance, and dividing by 10
                // accounts for the primitive plane being 10 units across. Example: fov 60 and near
                // 0.3 give a distance of 0.31 and a height scale of about 0.036, multiplied by the
                // aspect for the width.
                float height = Mathf.Tan(_camera.fieldOfView * 0.5f * Mathf.Deg2Rad) * distance * 2 / 10f;
                _plane.transform.localScale = new Vector3(height * _camera.aspect, 1, height);

                if (PlayTime <= FadeInTime)
                    _FadeIn();
                else if (PlayTime <= FadeInTime + BlackTime)
                    _Black();
                else
                    _FadeOut();

                // Alpha ramps from 0 to 1 within the current phase. For example, PlayTime 1.1 in a
                // black phase that starts at 0.5 and lasts 1.2 gives 0.5. A zero-length phase
                // gives 1 at once.
                float value = _all_time <= 0 ? 1 : Mathf.Clamp01((PlayTime - _start_time) / _all_time);
                Material.SetFloat("_Alpha", value);
            }
        }


        #region Private
        private void _SaveBefore()
        {
            if (TargetCamera != null)
            {
                // The culling mask is captured only the first time, so a re-entered clip keeps the
                // mask from before its first entry. Layers, by contrast, are re-read on every
                // entry.
                if (_save_data == null)
                {
                    _save_data = new SaveData()
                    {
                        CullingMask = TargetCamera.cullingMask,
                        ExcludesLayer = new Dictionary<GameObject, int>(32)
                    };
                    _save_data.CullingMask = TargetCamera.cullingMask;
                }
                _EachTransform(m =>
                {
                    if (!_save_data.ExcludesLayer.ContainsKey(m))
                        _save_data.ExcludesLayer.Add(m, m.layer);
                    else
                        _save_data.ExcludesLayer[m] = m.layer;
                });
            }
        }

        private void _RevertAfter()
        {
            if (_camera != null)
            {
                // Emptying the overlay camera's mask stops it drawing at once, since Destroy in
                // play mode only takes effect at the end of the frame.
                _camera.cullingMask = 0;
            }
            if (_save_data != null)
            {
                TargetCamera.cullingMask = _save_data.CullingMask;
                _EachTransform(m =>
                {
                    int layer;
                    if (_save_data.ExcludesLayer.TryGetValue(m, out layer))
                    {
                        m.layer = layer;
                    }
                });
            }
        }

        private void _Start()
        {
            // NameToLayer returns -1 when no layer of that name is defined, so both named layers
            // have to exist in the project's layer settings.
            PlaneLayer = LayerMask.NameToLayer("TmpPlane");
            ExcludeLayer = LayerMask.NameToLayer("TmpExclude");
            if (TargetCamera != null)
            {
                var gameObject = new GameObject("BlackScreenCamera");
                _camera = gameObject.AddComponent<Camera>();
                _camera.CopyFrom(TargetCamera);
                _plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
                _plane.name = "BlackBg";
                _plane.GetComponent<MeshRenderer>().sharedMaterial = Material;
                // The higher depth makes the overlay render after the target camera, and clearing
                // nothing lets it draw on top of the target's image.
                _camera.depth = Mathf.Max(1, TargetCamera.depth + 1);
                _camera.clearFlags = CameraClearFlags.Nothing;

                // The overlay draws only the plane and the excluded objects. The target camera
                // never shows the plane, but keeps drawing the exclude layer during the fades.
                _camera.cullingMask = (1 << PlaneLayer) | (1 << ExcludeLayer);

                TargetCamera.cullingMask &= ~(1 << PlaneLayer);
                TargetCamera.cullingMask |= 1 << ExcludeLayer;
                // Parenting at identity makes the overlay share the target camera's view as it
                // moves.
                _camera.transform.parent = TargetCamera.transform;
                _camera.transform.localRotation = Quaternion.identity;
                _camera.transform.localPosition = Vector3.zero;
                _camera.transform.localScale = Vector3.one;

                // DontSave keeps these temporary objects out of saved scenes.
                _plane.hideFlags = HideFlags.DontSave;
                _plane.layer = PlaneLayer;
                _plane.transform.parent = _camera.transform;
                _plane.transform.localRotation = Quaternion.identity;
                _plane.transform.localPosition = Vector3.zero;
                _plane.transform.localScale = Vector3.one;

                gameObject.hideFlags = HideFlags.DontSave;
            }
            _FadeIn();
        }

        private void _FadeIn()
        {
            _start_time = 0;
            _all_time = FadeInTime;
            _ShowOrHideExcludes(true);
            Material.SetFloat("_State", 1);
        }

        private void _Black()
        {
            // During the black phase the target camera renders nothing. The overlay clears to its
            // solid background colour before drawing the plane and the excluded objects.
            TargetCamera.cullingMask = 0;
            _camera.clearFlags = CameraClearFlags.SolidColor;
            _start_time = FadeInTime;
            _all_time = BlackTime;
            Material.SetFloat("_State", 0);
        }

        private void _FadeOut()
        {
            // Restores the saved mask, still without the plane layer and with the exclude layer,
            // so the scene reappears under the fading plane.
            TargetCamera.cullingMask = (_save_data.CullingMask & ~(1 << PlaneLayer)) | (1 << ExcludeLayer);
            _camera.clearFlags = CameraClearFlags.Nothing;
            _ShowOrHideExcludes(true);
            _start_time = FadeInTime + BlackTime;
            _all_time = FadeOutTime;
            Material.SetFloat("_State", -1);
        }

        private void _DestoryObject()
        {
            if (_camera != null)
            {
                // Outside play mode DestroyImmediate is used, because Destroy is not allowed
                // there.
                if (!Application.isPlaying)
                {
                    Object.DestroyImmediate(_camera.gameObject);
                    Object.DestroyImmediate(_plane);
                }
                else
                {
                    Object.Destroy(_camera.gameObject);
                    Object.Destroy(_plane);
                }
            }
        }

        private void _ShowOrHideExcludes(bool is_show)
        {
            _EachTransform(m =>
            {
                // Showing moves objects to ExcludeLayer, and hiding puts back the layers saved in
                // _save_data.
                if (is_show)
                    m.layer = ExcludeLayer;
                else
                {
                    int layer;
                    if (_save_data.ExcludesLayer.TryGetValue(m, out layer) && m != null)
                    {
                        m.layer = layer;
                    }
                }
            });
        }

        /// <summary>
        /// Visits each non-null excluded root and then all of its descendants, depth-first.
        /// </summary>
        private void _EachTransform(System.Action<GameObject> action)
        {
            foreach (var tmp_transform in Excludes.Where(tmp_transform => tmp_transform != null && tmp_transform.gameObject != null))
            {
                action(tmp_transform);
                _EachTransformChild(tmp_transform.transform, action);
            }
        }

        private static void _EachTransformChild(Transform obj, System.Action<GameObject> action)
        {
            int count = obj.childCount;
            for (int i = 0; i < count; i++)
            {
                var child = obj.GetChild(i);
                action(child.gameObject);
                _EachTransformChild(child, action);
            }
        }
        #endregion
    }
}
