/*
 * Generic track that passes its take, group and data straight to the base track.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take {


    public class CommonPlayTrack : TakePlayTrack {
        public CommonPlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data) :
            base(take_play, group, data) {
        }
    }
}
