/*
 * Moves the camera by the offset between two battle targets while keeping the starting rotation
 * and FOV, so the view slides from one target to the matching view of the other.
 */
using Framework;
using UnityEngine;
using DG.Tweening;

namespace Framework.Take
{
    public class CameraParallelPlayClip : AbstractCameraTemplatePlayClip
    {
        public CameraParallelPlayClip(TakePlay take_play, TakePlayTrack track, CameraParallelClipData data) : base(take_play, track, data)
        {
        }

        private CameraParallelClipData _data => (CameraParallelClipData) ClipData;

        protected override void ResetToState()
        {
            Transform from = GetBattleTargetTransform(_data.FromTargetType, _data.FromTargetSide, _data.FromTransformName, _data.FromOnlySelf);
            Transform to = GetBattleTargetTransform(_data.ToTargetType, _data.ToTargetSide, _data.ToTransformName, _data.ToOnlySelf);

            // When either target cannot be found, the to-state is left unchanged.
            if (from == null || to == null)
            {
                return;
            }
            
            // Example: from at (0,0,0) and to at (5,0,2) shift the camera by (5,0,2).
            Vector3 offset = to.position - from.position;

            // 计算相机相对误差，将新的位置与相机朝向相对应
            var fromCamInfo = (_fromCameraInfo);

            _toCameraInfo = fromCamInfo; // 更新相机朝向
            _toCameraInfo.Position = fromCamInfo.Position + offset; // 更新相机位置
        }
    }
}
