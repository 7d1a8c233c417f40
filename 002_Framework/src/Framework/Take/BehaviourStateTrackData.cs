/*
 * Stores BehaviourStateClipData and builds a BehaviourStatePlayTrack from it, even when the array
 * is null or empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 剧情：角色状态
    /// </summary>
    [System.Serializable]
    public class BehaviourStateTrackData : TakeTrackData
    {
        [HideInInspector]
        public BehaviourStateClipData[] BehaviourStateClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check here, so a play track is always created.
            return new BehaviourStatePlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // A null array ends the enumeration at once, so callers see no clips and nothing
            // throws.
            if (BehaviourStateClipDatas == null)
            {
                yield break;
            }
            foreach (var e in BehaviourStateClipDatas)
            {
                yield return e;
            }
        }
    }
}
