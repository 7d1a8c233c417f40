/*
 * Stores TrailClipData and builds a TrailPlayTrack from it for the given play and group.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 残影效果
    /// </summary>
    [System.Serializable]
    public class TrailTrackData : TakeTrackData
    {
        [HideInInspector]
        public TrailClipData[] TrailClipDatas;
        
        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // If the clip array is null or empty, the method returns null, so this track gets no
            // play track.
            if (TrailClipDatas == null || TrailClipDatas.Length == 0)
            {
                return null;
            }

            TrailPlayTrack trail_play_track = new TrailPlayTrack(play, group, this);
            return trail_play_track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in TrailClipDatas)
            {
                yield return e;
            }
        }
    }
}
