/*
 * Layer-modify play track with no logic of its own beyond the base track.
 */
namespace Framework.Take
{
    public class ModifyLayerPlayTrack : TakePlayTrack
    {
        public ModifyLayerPlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
