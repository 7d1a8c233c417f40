/*
 * Scene play track with no logic beyond the base track.
 */
namespace Framework.Take
{
    public class ScenePlayTrack : TakePlayTrack
    {
        public ScenePlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
