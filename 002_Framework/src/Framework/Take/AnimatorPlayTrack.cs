/*
 * Track for animator track data; construction is passed straight to the base track.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take
{
    public class AnimatorPlayTrack : TakePlayTrack
    {
        public AnimatorPlayTrack(TakePlay take_play, TakePlayGroup group, AnimatorTrackData data) :
        base(take_play, group, data)
        {
        }
    }
}
