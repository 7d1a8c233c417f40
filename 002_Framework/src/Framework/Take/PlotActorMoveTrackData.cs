/*
 * Stores PlotActorMoveClipData and builds a PlotActorMovePlayTrack from it, even when the array is
 * null or empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 剧情：角色移动
    /// </summary>
    [System.Serializable]    
    public class PlotActorMoveTrackData : TakeTrackData
    {
        [HideInInspector]
        public PlotActorMoveClipData[] PlotActorMoveClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check here, so a play track is always created.
            return new PlotActorMovePlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // A null array ends the enumeration at once, so callers see no clips and nothing
            // throws.
            if (PlotActorMoveClipDatas == null)
            {
                yield break;
            }
            foreach (var e in PlotActorMoveClipDatas)
            {
                yield return e;
            }
        }
    }
}
