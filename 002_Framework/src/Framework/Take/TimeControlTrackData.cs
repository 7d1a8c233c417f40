/*
 * Stores TimeControlClipData and builds a TimeControlPlayTrack from it for the given play and
 * group.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 时间控制
    /// </summary>
    [System.Serializable]
    public class TimeControlTrackData : TakeTrackData
    {
        [HideInInspector]
        public TimeControlClipData[] TimeControlClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // If the clip array is null or empty there is nothing to control, so the method
            // returns null instead of a track.
            if (TimeControlClipDatas == null || TimeControlClipDatas.Length <= 0)
            {
                return null;
            }

            TimeControlPlayTrack time_play_track = new TimeControlPlayTrack(play, group, this);
            return time_play_track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in TimeControlClipDatas)
            {
                yield return e;
            }
        }
    }
}
