/*
 * Plot fade play track with no logic beyond the base track.
 */
namespace Framework.Take
{
    public class PlotFadePlayTrack : TakePlayTrack
    {
        public PlotFadePlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
