/*
 * Track for black-screen data, adding only a typed view of its TrackData to the base track.
 */
using JetBrains.Annotations;

namespace Framework.Take {


    public class BlackScreenPlayTrack : TakePlayTrack {
        private BlackScreenTrackData _data { get { return (BlackScreenTrackData)TrackData; } }

        public BlackScreenPlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data) :
            base(take_play, group, data) {
        }
    }
}
