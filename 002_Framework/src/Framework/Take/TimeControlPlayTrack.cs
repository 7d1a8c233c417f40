/*
 * Time-control play track that only reads its track data as TimeControlTrackData through a private
 * cast.
 */
namespace Framework.Take
{
    public class TimeControlPlayTrack : TakePlayTrack
    {
        private TimeControlTrackData _data => (TimeControlTrackData)TrackData;

        public TimeControlPlayTrack(TakePlay take_play, TakePlayGroup group, TimeControlTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
