/*
 * Trail play track that only reads its track data as TrailTrackData through a private cast.
 */
namespace Framework.Take
{
    public class TrailPlayTrack : TakePlayTrack
    {
        private TrailTrackData _data => (TrailTrackData)TrackData;

        public TrailPlayTrack(TakePlay take_play, TakePlayGroup group, TrailTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
