/*
 * Stores TargetModifyLayerClipData and builds a TargetModifyLayerPlayTrack from it, even when the
 * array is null or empty.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 剧情：修改目标的层次
    /// </summary>
    [System.Serializable]
    public class TargetModifyLayerTrackData : TakeTrackData
    {
        [HideInInspector]
        public TargetModifyLayerClipData[] TargetModifyLayerClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check here, so a play track is always created.
            return new TargetModifyLayerPlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // A null array ends the enumeration at once, so callers see no clips and nothing
            // throws.
            if (TargetModifyLayerClipDatas == null)
            {
                yield break;
            }
            foreach (var e in TargetModifyLayerClipDatas)
            {
                yield return e;
            }
        }
    }
}
