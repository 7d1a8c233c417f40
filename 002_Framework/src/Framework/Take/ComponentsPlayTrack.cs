/*
 * Track for component data, built entirely by the base track constructor.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take {
    public class ComponentsPlayTrack : TakePlayTrack {
        public ComponentsPlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data) :
            base(take_play, group, data) {
        }

    }
}
