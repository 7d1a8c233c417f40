/*
 * Group that drives the take camera. It gathers the camera shot tracks and the camera motion track
 * from its tracks, adds a default motion clip when none was authored, and records the camera state
 * on entering. Actor is the take camera's game object, and TakeActor is null because no actor is
 * bound.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take {
    public class DirectorPlayGroup : TakePlayGroup {
        public DirectorPlayGroup(TakePlay take_play, DirectorGroupData group_data)
            : base(take_play, group_data) {
            for (var i = 0; i < TakePlayTracks.Length; i++) {
                var track = TakePlayTracks[i];
                // If several motion tracks exist, the last one in track order is kept.
                if (track is CameraMotionPlayTrack) {
                    _camera_motion_track = (CameraMotionPlayTrack)track;
                }
                if (track is CameraPlayTrack) {
                    CameraShotTracks.Add((CameraPlayTrack)track);
                }
            }

            // A default motion clip is added only when the first shot track has clips and the
            // motion track exists but is empty. The clip starts at 0, spans the whole take and
            // uses shot index 0, so a 4 second take gets one clip from 0 to 4.
            if (CameraShotTracks.Count > 0 && CameraShotTracks[0].ActionClips.Length > 0
                && _camera_motion_track != null && _camera_motion_track.ActionClips.Length == 0) {
                CameraMotionClipData data = new CameraMotionClipData();
                data.Length = take_play.Length;
                data.StartTime = 0;
                data.CameraShotIndex = 0;
                var clip = new CameraMotionPlayClip(this.take_play, _camera_motion_track, data);
                _camera_motion_track.ActionClips = new TakePlayClip[1];
                _camera_motion_track.ActionClips[0] = clip;
            }


        }

        public override GameObject Actor {
            get { return take_play.TakeCamera.gameObject; }
        }

        public override ITakeActor TakeActor {
            get { return null; }
        }

        public CameraMotionPlayTrack MotionTrack {
            get {
                return _camera_motion_track;
            }
        }

        private CameraMotionPlayTrack _camera_motion_track;
        public readonly List<CameraPlayTrack> CameraShotTracks = new List<CameraPlayTrack>();

        public override void OnEnter() {
            base.OnEnter();

            take_play.CameraOriginalInfo = TakeCameraManager.GetCurrentInfo();
        }

        public override void OnExit() {
            base.OnExit();

            _RestoreCamera();
        }

        public override void OnInterrupt() {
            base.OnInterrupt();

            _RestoreCamera();
        }

        private void _RestoreCamera() {
        }
    }
}
