/*
 * Stores TargetBehaviourStateClipData and builds a TargetBehaviourStatePlayTrack from it, even
 * when the array is null or empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 剧情：目标状态
    /// </summary>
    [System.Serializable]
    public class TargetBehaviourStateTrackData :TakeTrackData
    {
        [HideInInspector]
        public TargetBehaviourStateClipData[] TargetBehaviourStateClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check here, so a play track is always created.
            return new TargetBehaviourStatePlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // A null array ends the enumeration at once, so callers see no clips and nothing
            // throws.
            if (TargetBehaviourStateClipDatas == null)
            {
                yield break;
            }
            foreach (var e in TargetBehaviourStateClipDatas)
            {
                yield return e;
            }
        }
    }
}
