/*
 * Plot main-dialogue play track with no logic beyond the base track.
 */
namespace Framework.Take
{
    public class PlotMainDialoguePlayTrack : TakePlayTrack
    {
        public PlotMainDialoguePlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
