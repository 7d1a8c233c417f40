/*
 * Stores an array of PlayWwiseAudioData and builds a WwiseAudioPlayTrack from it for the given
 * play and group.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 音频轨面数据 Wwise
    /// </summary>
    [System.Serializable]
    public class AudioWwiseTrackData : TakeTrackData
    {
        [HideInInspector]
        public PlayWwiseAudioData[] PlayWwiseAudioDatas;
        
        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // If there are no audio clips there is nothing to play, so the method returns null and
            // builds no track.
            if (PlayWwiseAudioDatas == null || PlayWwiseAudioDatas.Length <= 0)
            {
                return null;
            }

            WwiseAudioPlayTrack audio_play_track = new WwiseAudioPlayTrack(play, group, this);
            return audio_play_track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in PlayWwiseAudioDatas)
            {
                yield return e;
            }
        }
    }
}
