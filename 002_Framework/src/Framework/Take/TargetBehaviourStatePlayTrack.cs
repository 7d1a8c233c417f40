/*
 * Target behaviour-state play track that adds nothing to the base track.
 */
namespace Framework.Take
{
    public class TargetBehaviourStatePlayTrack : TakePlayTrack
    {
        public TargetBehaviourStatePlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
