/*
 * Stores PlotFadeClipData and always builds a PlotFadePlayTrack from it for the given play and
 * group.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Framework.Take
{
    /// <summary>
    /// 剧情：渐隐轨道
    /// </summary>
    [System.Serializable]
    public class PlotFadeTrackData : TakeTrackData
    {
        [HideInInspector]
        public PlotFadeClipData[] PlotFadePlayClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check, so a play track is created even when there are no
            // clips.
            return new PlotFadePlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in PlotFadePlayClipDatas)
            {
                yield return e;
            }
        }
    }
}
