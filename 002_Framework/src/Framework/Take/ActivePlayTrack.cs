/*
 * Track for active track data that adds nothing to the base track beyond a typed view of its
 * TrackData.
 */
using Framework.Battle;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take
{
    public class ActivePlayTrack : TakePlayTrack
    {
        private ActiveTrackData _data { get { return (ActiveTrackData)TrackData; } }

        public ActivePlayTrack(TakePlay take_play, TakePlayGroup group, ActiveTrackData data) :
        base(take_play, group, data)
        {
        }
    }
}
