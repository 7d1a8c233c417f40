/*
 * Stores TriggerClipData and builds a TriggerPlayTrack from it for the given play and group.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 触发器轨道数据
    /// </summary>
    [System.Serializable]
    public class TriggerTrackData : TakeTrackData
    {
        [HideInInspector]
        public TriggerClipData[] TriggerClipDatas;
        
        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // If the clip array is null or empty there is nothing to trigger, so the method
            // returns null instead of a track.
            if (TriggerClipDatas == null || TriggerClipDatas.Length <= 0)
            {
                return null;
            }

            TriggerPlayTrack effect_play_track = new TriggerPlayTrack(play, group, this);
            return effect_play_track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in TriggerClipDatas)
            {
                yield return e;
            }
        }
    }
}
