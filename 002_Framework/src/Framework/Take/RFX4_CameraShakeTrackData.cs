/*
 * Stores RFX4_CameraShakeClipData and builds a CameraShakePlayTrack from it for the given play and
 * group.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 相机震动轨道
    /// </summary>
    [System.Serializable]
    public class RFX4_CameraShakeTrackData : TakeTrackData
    {
        [HideInInspector]
        public RFX4_CameraShakeClipData[] RFX4_CameraShakeClipDatas;

        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            // If the clip array is null or empty there is nothing to shake, so the method returns
            // null instead of a track.
            if (RFX4_CameraShakeClipDatas == null || RFX4_CameraShakeClipDatas.Length <= 0)
            {
                return null;
            }

            CameraShakePlayTrack camera_play_track = new CameraShakePlayTrack(play, group, this);
            return camera_play_track;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // Yields the clips in the order they are stored in the array.
            foreach (var e in RFX4_CameraShakeClipDatas)
            {
                yield return e;
            }
        }
    }
}
