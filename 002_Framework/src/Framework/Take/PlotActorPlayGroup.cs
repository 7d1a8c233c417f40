/*
 * Group that spawns and owns its own actor for a plot take instead of using the take's actor.
 * OnInitialize instantiates either the take's main actor prefab or the group's own asset, then
 * places it and sets its idle clip. Actor and TakeActor read that spawned instance, and OnDestroy
 * removes it. Plot move tracks are collected at construction so effect layer changes reach them
 * together.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take {
    public class PlotActorPlayGroup : TakePlayGroup {
        public PlotActorPlayGroup(TakePlay take_play, TakeGroupData data)
            : base(take_play, data) {
            for (var i = 0; i < _play_tracks.Length; i++) {
                if (_play_tracks[i] is PlotActorMovePlayTrack) {
                    _move_tracks.Add((PlotActorMovePlayTrack)_play_tracks[i]);
                }
            }

        }

        private PlotActorGroupData _group_data {
            get {
                return (PlotActorGroupData)GroupData;
            }
        }

        /// <summary>
        /// Valid only after OnInitialize has created the actor; before that, or when creation
        /// failed, _take_actor is null.
        /// </summary>
        public override GameObject Actor {
            get { return _take_actor.GameObject; }
        }

        public override ITakeActor TakeActor {
            get { return _take_actor; }
        }

        private GameObject _actor;
        private ITakeActor _take_actor;

        public override void OnInitialize() {
            base.OnInitialize();

            // The main-actor path depends on take_play.MainActorInfo; when that is null, nothing
            // is created and the error below is logged.
            if(_group_data.MainActor) {
                if (take_play.MainActorInfo != null) {
                    var actor = take_play.MainActorInfo.GetPlotMainActor();
                    if (actor.Asset != null)
                        _actor = Object.Instantiate(actor.Asset);
                    else {
                        Develop.LogError("cant find main actor prefab:" + actor.Name);
                    }
                }
            }
            else if (_group_data.ActorAsset != null) {
                _actor = Object.Instantiate(_group_data.ActorAsset);
            }

            if (_actor != null) {
                // The actor survives scene loads, so the DestroyImmediate in OnDestroy is what
                // removes it.
                Object.DontDestroyOnLoad(_actor);
                // The prefab must carry an Actor component, because its AnimationManager is used
                // right away.
                _take_actor = _actor.GetComponent<Actor>();
                _take_actor.AnimationManager.SetDefaultIdle(_group_data.StartClip);
                _actor.transform.position = _group_data.BornPosition;
                // BornRotation is read as Euler angles in degrees.
                _actor.transform.rotation = Quaternion.Euler(_group_data.BornRotation);
            }
            else {
                Develop.LogError("cannot create actor at:");
            }
        }

        public override void OnEnter() {
            base.OnEnter();
        }

        public override void OnDestroy() {
            if (_actor != null) {
                Object.DestroyImmediate(_actor.gameObject);
            }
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

        private readonly List<PlotActorMovePlayTrack> _move_tracks = new List<PlotActorMovePlayTrack>();
    }
}
