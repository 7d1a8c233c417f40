/*
 * Plot-actor layer-modify play track that adds no behaviour to the base track.
 */
namespace Framework.Take
{
    using UnityEngine;

    public class PlotActorModifyLayerPlayTrack : TakePlayTrack
    {
        public PlotActorModifyLayerPlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
