/*
 * Stores ModifyLayerClipData and builds a ModifyLayerPlayTrack from it, even when the array is
 * null or empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 剧情：修改拥有者的层次
    /// </summary>
    [System.Serializable]
    public class ModifyLayerTrackData : TakeTrackData
    {
        [HideInInspector]
        public ModifyLayerClipData[] ModifyLayerClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check here, so a play track is always created.
            return new ModifyLayerPlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // A null array ends the enumeration at once, so callers see no clips and nothing
            // throws.
            if (ModifyLayerClipDatas == null)
            {
                yield break;
            }
            foreach (var e in ModifyLayerClipDatas)
            {
                yield return e;
            }
        }
    }
}
