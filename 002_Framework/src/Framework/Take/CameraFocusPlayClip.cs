/*
 * Places the camera at a set horizontal distance and elevation from a battle target and aims it at
 * the target, keeping the side the camera approached from. The to-state is rebuilt on every
 * update, so the shot follows a moving target.
 */
using Framework;
using UnityEngine;

namespace Framework.Take
{
    public class CameraFocusPlayClip : AbstractCameraTemplatePlayClip
    {
        public CameraFocusPlayClip(TakePlay take_play, TakePlayTrack track, CameraFocusClipData data) : base(take_play, track, data)
        {
        }

        private CameraFocusClipData _data => (CameraFocusClipData) ClipData;

        private Transform _focusTarget;

        /// <summary>
        /// Resolved lazily and cached; a failed lookup leaves it null, so the lookup is tried again
        /// on each access.
        /// </summary>
        private Transform FocusTarget
        {
            get
            {
                if (_focusTarget == null)
                {
                    _focusTarget =
                        GetBattleTargetTransform(_data.TargetType, _data.TargetSide, _data.TransformName,
                            _data.OnlySelf);
                }

                return _focusTarget;
            }
        }

        protected override void OnUpdate()
        {
            // Rebuilt before the base blend so the blend targets the focus point's current
            // position.
            ResetToState();
            base.OnUpdate();
        }

        protected override void ResetToState()
        {
            var fromCamInfo = _fromCameraInfo;

            float horizontalDistance = _data.HorizontalDistance;
            float focusAngle = -_data.FocusAngle/180f* Mathf.PI;//将角度转为弧度制
             Vector3 fromCamerPos = fromCamInfo.Position;
               Vector3 toCameraPos =GetFocusPos();//目标对象坐标
               //将两个点转换到平面上
               Vector3 fromPos = new Vector3(fromCamerPos.x, 0f, fromCamerPos.z);
               Vector3 toPos = new Vector3(toCameraPos.x, 0f, toCameraPos.z);
              Vector3 vecDistance= fromPos - toPos;
             // If the start camera is straight above the target, the flattened difference is zero
             // and normalizes to zero, which leaves the camera over the target.
             Vector3 destinyPos = (toPos + (vecDistance.normalized * horizontalDistance));//求出相机在平面的坐标
              // focusAngle holds the negated angle, so this is the focus height plus
              // tan(FocusAngle) times the distance. Example: FocusAngle 45 and HorizontalDistance
              // 10 put the camera 10 units above the focus point.
              destinyPos.y =-Mathf.Tan(focusAngle) * horizontalDistance + toCameraPos.y;
            _toCameraInfo.Position = destinyPos;
            _toCameraInfo.Rotation = Quaternion.LookRotation(GetFocusPos() - GetEndPos());
            _toCameraInfo.FOV = fromCamInfo.FOV;
        }

        private Vector3 GetFocusPos()
        {
            if (FocusTarget == null)
            {
                return  Vector3.zero;
            }

            return FocusTarget.position + _data.PositionOffset;
        }
    }
}
