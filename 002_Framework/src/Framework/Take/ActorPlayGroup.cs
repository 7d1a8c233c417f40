/*
 * Group bound to the take's own actor: both Actor and TakeActor read take_play.Actor. The group
 * keeps the fancy-move tracks among its tracks so that effect layer changes reach all of them
 * together.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take {
    public class ActorPlayGroup : TakePlayGroup {
        public ActorPlayGroup(TakePlay take_play, [NotNull] ActorGroupData data)
            : base(take_play, data) {
            // The base constructor has already built _play_tracks, so this scan sees every track,
            // and only FancyMovePlayTrack instances are kept, in track order.
            for (var i = 0; i < _play_tracks.Length; i++) {
                if (_play_tracks[i] is FancyMovePlayTrack) {
                    _move_tracks.Add((FancyMovePlayTrack)_play_tracks[i]);
                }
            }
        }

        [NotNull]
        private ActorGroupData _group_data {
            get {
                return (ActorGroupData)GroupData;
            }
        }

        public override GameObject Actor {
            get { return take_play.Actor.gameObject; }
        }

        public override ITakeActor TakeActor {
            get { return take_play.Actor; }
        }

        public void SetEffectLayer(int layer) {
            foreach (var track in _move_tracks) {
                track.LayerIndex = layer;
            }
        }

        public void ResetEffectLayer() {
            foreach (var track in _move_tracks) {
                track.ResetEffectLayer();
            }
        }

        private readonly List<FancyMovePlayTrack> _move_tracks = new List<FancyMovePlayTrack>();
    }
}
