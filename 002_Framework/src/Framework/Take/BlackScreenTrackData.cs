/*
 * Stores BlackScreenClipData and always builds a BlackScreenPlayTrack from it, whether or not any
 * clips exist.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 剧情：黑幕
    /// </summary>
    [System.Serializable]
    public class BlackScreenTrackData : TakeTrackData
    {
        [HideInInspector]
        public BlackScreenClipData[] BlackScreenTrackClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check, so a play track is created even when there are no
            // clips.
            return new BlackScreenPlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // A null array yields no clips instead of being iterated.
            if (BlackScreenTrackClipDatas == null)
            {
                yield break;
            }
            foreach (var e in BlackScreenTrackClipDatas)
            {
                yield return e;
            }
        }
    }
}
