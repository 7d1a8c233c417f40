/*
 * Walk play track that takes WalkTrackData and adds no behaviour.
 */
namespace Framework.Take
{
    public class WalkPlayTrack : TakePlayTrack
    {
        public WalkPlayTrack(TakePlay take_play, TakePlayGroup group, WalkTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
