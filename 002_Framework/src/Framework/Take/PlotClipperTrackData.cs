/*
 * Stores PlotClipperClipData and always builds a PlotClipperPlayTrack from it for the given play
 * and group.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 剧情：遮罩缩放轨道
    /// </summary>
    [System.Serializable]
    public class PlotClipperTrackData : TakeTrackData
    {
        [HideInInspector]
        public PlotClipperClipData[] PlotClipperClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check, so a play track is created even when there are no
            // clips.
            return new PlotClipperPlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in PlotClipperClipDatas)
            {
                yield return e;
            }
        }
    }
}
