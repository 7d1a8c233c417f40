/*
 * Stores an array of ActiveClipData and builds an ActivePlayTrack from it for the given play and
 * group.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 激活/禁用轨道
    /// </summary>
    [System.Serializable]
    public class ActiveTrackData : TakeTrackData
    {
        [HideInInspector]
        public ActiveClipData[] ActiveClipDatas;
        
        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // If the clip array is null or empty there is nothing to play, so the method returns
            // null instead of a track.
            if (ActiveClipDatas == null || ActiveClipDatas.Length <= 0)
            {
                return null;
            }

            ActivePlayTrack active_play_track = new ActivePlayTrack(play, group, this);
            return active_play_track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in ActiveClipDatas)
            {
                yield return e;
            }
        }
    }
}
