/*
 * Stores WalkClipData and builds a WalkPlayTrack from it for the given play and group.
 */
using System.Collections.Generic;
namespace Framework.Take
{
    /// <summary>
    /// 行走轨道
    /// </summary>
    [System.Serializable]
    public class WalkTrackData : TakeTrackData
    {
        /// <summary>
        /// Unlike the other clip arrays here, this one has no HideInInspector, so Unity's Inspector
        /// shows it.
        /// </summary>
        public WalkClipData[] WalkClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // If the clip array is null or empty, the method returns null and builds no track.
            if (WalkClipDatas == null || WalkClipDatas.Length == 0)
            {
                return null;
            }

            WalkPlayTrack walk_play_track = new WalkPlayTrack(play, group, this);
            return walk_play_track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in stored array order.
            foreach (var e in WalkClipDatas)
            {
                yield return e;
            }
        }
    }
}
