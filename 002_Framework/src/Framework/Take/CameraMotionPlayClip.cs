/*
 * Hands camera control to one camera shot track of the parent director group instead of computing
 * a pose. On enter it picks that track by CameraShotIndex. Each update it registers itself with
 * TakeCameraManager as the processor, and its CameraInfo reads from that track. Exit and interrupt
 * both withdraw the registration.
 */
namespace Framework.Take
{
    public class CameraMotionPlayClip : TakePlayClip, ICameraProcessor
    {
        public CameraMotionPlayClip(TakePlay play, TakePlayTrack track, CameraMotionClipData data) : base(play, track,
            data)
        {
        }

        private CameraMotionClipData _data => (CameraMotionClipData)ClipData;

        public override float Length => _data.Length;

        private CameraPlayTrack _shot_track = null;

        private DirectorPlayGroup _group => (DirectorPlayGroup)parent._parent;

        public override void OnEnter()
        {
            base.OnEnter();

            // An out-of-range index only logs, and the clip then stays inert because OnUpdate
            // skips registration while the track is null.
            if (_data.CameraShotIndex >= 0 &&
                _data.CameraShotIndex < _group.CameraShotTracks.Count)
            {
                _shot_track = _group.CameraShotTracks[_data.CameraShotIndex];
            }
            else
            {
                Develop.LogError("cant find this shot:" + _data.CameraShotIndex);
            }

        }

        protected override void OnUpdate()
        {
            if(_shot_track == null)
            {
                return;
            }

            TakeCameraManager.SetProcessor(this);
        }

        public override void OnExit()
        {
            TakeCameraManager.FinishProcessor(this);
            base.OnExit();
        }

        public override void OnInterrupt()
        {
            TakeCameraManager.FinishProcessor(this);
            base.OnInterrupt();
            if (_shot_track == null)
            {
                return;
            }
        }

        /// <summary>
        /// Reads and writes the priority stored on the take play rather than a value of its own.
        /// </summary>
        public int CameraPriority
        {
            get { return take_play.CameraPriority; }
            set
            {
                take_play.CameraPriority = value;
            }
        }

        public CameraInfo CameraInfo
        {
            get
            {
                // Falls back to the manager's current camera so a caller still gets a pose without
                // a shot track.
                if (_shot_track == null)
                {
                    return TakeCameraManager.GetCurrentInfo();
                }
                return _shot_track.CameraInfo;
            }
        }
    }
}
