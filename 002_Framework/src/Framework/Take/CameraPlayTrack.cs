/*
 * Camera play track that takes the camera manager's current info when entered, then overwrites
 * that info's position, rotation and field of view through UpdateTrackCamera.
 */
using UnityEngine;

namespace Framework.Take
{
    public class CameraPlayTrack : TakePlayTrack
    {
        public CameraInfo CameraInfo;

        public CameraPlayTrack(TakePlay take_play, TakePlayGroup group, CameraTrackData data)
            : base(take_play, group, data)
        {
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // OnEnter must run before UpdateTrackCamera, because this class sets CameraInfo
            // nowhere else.
            CameraInfo = TakeCameraManager.GetCurrentInfo();
        }

        public override void OnExit()
        {
        }

        public void UpdateTrackCamera(Vector3 position, Quaternion rotation, float fov)
        {
            CameraInfo.Position = position;
            CameraInfo.Rotation = rotation;
            CameraInfo.FOV = fov;
        }
    }
}
