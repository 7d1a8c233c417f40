/*
 * Stores FancyMoveClipData and builds a FancyMovePlayTrack from it for the given play and group.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 动画移动
    /// </summary>
    [System.Serializable]
    public class FancyMoveTrackData : TakeTrackData
    {
        [HideInInspector]
        public FancyMoveClipData[] FancyMoveClipDatas;
        
        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {

            // If the clip array is null or empty, the method returns null, so this track gets no
            // play track.
            if (FancyMoveClipDatas == null || FancyMoveClipDatas.Length == 0)
            {
                return null;
            }

            FancyMovePlayTrack move_action_track = new FancyMovePlayTrack(play, group, this);
            return move_action_track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in FancyMoveClipDatas)
            {
                yield return e;
            }
        }
    }
}
