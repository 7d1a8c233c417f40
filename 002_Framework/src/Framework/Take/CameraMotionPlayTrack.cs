/*
 * Track that holds a director group's camera motion clips. Each time it enters, it runs the base
 * enter logic and then copies the current camera info into the public CameraInfo field.
 */
using JetBrains.Annotations;

namespace Framework.Take {
    public class CameraMotionPlayTrack : TakePlayTrack {
        public CameraInfo CameraInfo;

        private CameraMotionTrackData _data { get { return (CameraMotionTrackData)TrackData; } }

        public CameraMotionPlayTrack(TakePlay play, TakePlayGroup play_group, CameraMotionTrackData data)
            : base(play, play_group, data) {

        }

        public override void OnInitialize() {
            base.OnInitialize();
        }

        public override void OnEnter() {
            base.OnEnter();
            CameraInfo = TakeCameraManager.GetCurrentInfo();
        }
    }
}
