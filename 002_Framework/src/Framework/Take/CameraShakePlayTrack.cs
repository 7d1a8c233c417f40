/*
 * Camera-shake play track that holds a position offset and a rotation offset, which callers set
 * through UpdateCameraShake and read back through the two properties.
 */
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 相机震动轨道。
    /// </summary>
    public class CameraShakePlayTrack : TakePlayTrack
    {

        /// <summary>
        /// The cast throws if TrackData, a public field, is later set to data of another type.
        /// </summary>
        private RFX4_CameraShakeTrackData _data => (RFX4_CameraShakeTrackData)TrackData;

        public CameraShakePlayTrack(TakePlay take_play, TakePlayGroup group, RFX4_CameraShakeTrackData data)
            : base(take_play, group, data)
        {
            // Starts at zero offset and identity rotation, so the offsets mean "no shake" before
            // the first update.
            UpdateCameraShake(Vector3.zero, Quaternion.identity);
        }

        public Vector3 PositionOffset { get; private set; }

        public Quaternion RotationOffset { get; private set; }

        public void UpdateCameraShake(Vector3 pos_off, Quaternion rot_off)
        {
            PositionOffset = pos_off;
            RotationOffset = rot_off;
        }
    }
}
