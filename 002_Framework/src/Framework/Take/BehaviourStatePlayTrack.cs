/*
 * Behaviour-state play track that adds nothing to the base; its clips are built by the base
 * constructor.
 */
namespace Framework.Take
{
    public class BehaviourStatePlayTrack : TakePlayTrack
    {
        public BehaviourStatePlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
