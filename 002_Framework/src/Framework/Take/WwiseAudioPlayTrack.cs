/*
 * Wwise audio play track that only reads its track data as AudioWwiseTrackData through a private
 * cast.
 */
namespace Framework.Take
{
    public class WwiseAudioPlayTrack : TakePlayTrack
    {
        private AudioWwiseTrackData data => (AudioWwiseTrackData)TrackData;

        public WwiseAudioPlayTrack(TakePlay take_play, TakePlayGroup group, AudioWwiseTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
