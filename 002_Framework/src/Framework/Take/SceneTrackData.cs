/*
 * Adds SceneClipData to the Asset inherited from BaseConstantMoveTrackData, and always builds a
 * ScenePlayTrack from this track.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 场景轨道
    /// </summary>
    [System.Serializable]
    public class SceneTrackData : BaseConstantMoveTrackData
    {
        [HideInInspector]
        public SceneClipData[] SceneClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // There is no emptiness check, so a play track is created even when there are no
            // clips.
            return new ScenePlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in SceneClipDatas)
            {
                yield return e;
            }
        }
    }
}
