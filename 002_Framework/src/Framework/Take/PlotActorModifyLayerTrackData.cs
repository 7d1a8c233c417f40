/*
 * Stores PlotActorModifyLayerClipData and builds a PlotActorModifyLayerPlayTrack from it, even
 * when the array is null or empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 剧情：角色层级
    /// </summary>
    [System.Serializable]
    public class PlotActorModifyLayerTrackData : TakeTrackData
    {
        [HideInInspector]
        public PlotActorModifyLayerClipData[] PlotActorModifyLayerClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check here, so a play track is always created.
            return new PlotActorModifyLayerPlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // A null array ends the enumeration at once, so callers see no clips and nothing
            // throws.
            if (PlotActorModifyLayerClipDatas == null)
            {
                yield break;
            }
            foreach (var e in PlotActorModifyLayerClipDatas)
            {
                yield return e;
            }
        }
    }
}
