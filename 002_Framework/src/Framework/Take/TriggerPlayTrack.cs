/*
 * Trigger play track that only reads its track data as TriggerTrackData through a private cast.
 */
namespace Framework.Take
{
    public class TriggerPlayTrack : TakePlayTrack
    {
        private TriggerTrackData _data => (TriggerTrackData)TrackData;

        public TriggerPlayTrack(TakePlay take_play, TakePlayGroup group, TriggerTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
