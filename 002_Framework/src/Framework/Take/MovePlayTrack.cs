/*
 * Move play track that only reads its track data as MoveTrackData through a private cast.
 */
using UnityEngine;

namespace Framework.Take
{
    public class MovePlayTrack : TakePlayTrack
    {
        private MoveTrackData _data => (MoveTrackData)TrackData;

        public MovePlayTrack(TakePlay take_play, TakePlayGroup group, MoveTrackData data)
            : base(take_play, group, data)
        {
        }
    }
}
