/*
 * Target layer-modify play track that adds nothing to the base track.
 */
namespace Framework.Take
{
    public class TargetModifyLayerPlayTrack : TakePlayTrack
    {
        public TargetModifyLayerPlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
