/*
 * Spawns copies of an effect asset for every source and destination point pairing, or falls back
 * to the acting actor itself when the clip has no asset. OnEnter captures the actor's pose,
 * resolves points in _InitMovePointInfo, then builds entities in _InitialEntity, filling the
 * move_index_paires and point lists that the base BaseMovePlayClip works from. Spawned effects are
 * laid out once at creation and destroyed on exit, destroy, interrupt or re-initialisation.
 * GetMovedTransfrom lets outside code claim effects one at a time, creating more once the spawned
 * ones run out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Playables;
using DG.Tweening;


namespace Framework.Take
{
    /*record the point info for each moveclip's action target.*/
    public class FancyMovePlayClip : BaseMovePlayClip, IMoveableClip
    {
        /// <summary>
        /// Actor pose, including local scale, captured at OnEnter; it seeds the source point when
        /// not attached and is restored on reset or interrupt when there is no asset.
        /// </summary>
        private MovePointInfo _original_point_info;
        /// <summary>
        /// Layer read from the most recently instantiated effect; ResetEffectLayer applies this
        /// single value to every effect.
        /// </summary>
        private int _original_layer;
        /// <summary>
        /// Count of GetMovedTransfrom calls since the last _InitialEntity; it selects which entry
        /// of _effects the next call returns.
        /// </summary>
        private int _externControlledNum;
        private List<IMovePoint> _source_points = new List<IMovePoint>();
        private List<IMovePoint> _destination_points = new List<IMovePoint>();
        /// <summary>
        /// Every instantiated effect in creation order; entries destroyed by _DestroyEffect stay in
        /// the list until _InitialEntity clears it.
        /// </summary>
        private readonly List<GameObject> _effects = new List<GameObject>();

        public FancyMovePlayClip(TakePlay take_play, TakePlayTrack track, FancyMoveClipData data) : base(take_play, track, data)
        {
        }

        protected FancyMoveClipData _data
        {
            get { return (FancyMoveClipData)ClipData; }
        }

        private FancyMovePlayTrack _track
        {
            get { return (FancyMovePlayTrack)parent; }
        }

        public override MoveConfig MoveConfig
        {
            get { return _data.MoveConfig; }
        }

        public override void OnEnter()
        {
            // The pose must be captured before _InitMovePointInfo, whose non-attach branch builds
            // the sole source point from it.
            _original_point_info = new MovePointInfo(Actor.transform.position, Actor.transform.rotation, Actor.transform.localScale);
            _InitMovePointInfo();
            _InitialEntity();
            base.OnEnter();
        }
        protected override void OnUpdate()
        {
            base.OnUpdate();
        }
        public override void OnExit()
        {
            base.OnExit();
            _DestroyEffect();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            _DestroyEffect();

        }

        /// <summary>
        /// Acts only when the clip has an asset; with no asset _effects stays empty because the
        /// entity is the actor's own transform. The Unity bool test skips effects already
        /// destroyed.
        /// </summary>
        private void _DestroyEffect()
        {
            if(_data.Asset != null)
            {
                foreach (var effect in _effects)
                {
                    if (effect)
                    {
                        UnityEngine.Object.Destroy(effect);
                    }
                }
            }
        }
        /// <summary>
        /// Attached: source points come from the actor's spot lookup, each rebuilt with the
        /// configured source offsets folded into MovePoint, and the rebuilt entry leaves
        /// RealPositionOffset at zero. Not attached: a single source point at the captured pose.
        /// </summary>
        protected override void _InitMovePointInfo()
        {
            source_point_infos.Clear();
            destination_point_infos.Clear();

            if (_data.MoveConfig.Attach)
            {
                var actor_list = take_play.GetActorList(_data.MoveConfig.SourceSide, _data.MoveConfig.SourceOnlySelf);
                take_play.Actor.GetSpot(_data.MoveConfig.SourceType, _data.MoveConfig.SourceSide, actor_list,
                _data.MoveConfig.SourcePosString, !MoveConfig.SourceIgnoreRange, source_point_infos, MoveConfig.IsNeedOffsetMovePoint);

                for (int i = 0; i < source_point_infos.Count; i++)
                {
                    MoveClipPointInfo new_info = new MoveClipPointInfo()
                    {
                        Transforms = source_point_infos[i].Transforms,
                        Actor = source_point_infos[i].Actor,
                        MovePoint = TakeUtility.ApplyMoveInfoOffset(source_point_infos[i], _data.MoveConfig.SourcePositionOffset, _data.MoveConfig.SourceRotationOffset, source_point_infos[i].RealPositionOffset),
                    };
                    source_point_infos[i] = new_info;
                }
            }
            else
            {
                MoveClipPointInfo new_info = new MoveClipPointInfo()
                {
                    // 这里必要的修改，仅attach的时候才有source_point
                    Transforms = take_play.Actor.transform,                   
                    Actor = take_play.Actor,                 
                    MovePoint = new MovePointInfo(_original_point_info.Position, _original_point_info.Rotation, Vector3.one),
                };
                source_point_infos.Add(new_info);

            }

            // Destinations are a copy of the sources, so N sources give N destinations and
            // _InitialEntity spawns N×N effects; 3 attach points give 9.
            destination_point_infos.AddRange(source_point_infos);
        }

        /// <summary>
        /// Instantiates one effect under the black-screen or normal effect root with
        /// worldPositionStays false, registers its animators, animations and particle systems
        /// through AddComponent, and records it in _effects.
        /// </summary>
        protected virtual Transform _CreateEffect()
        {
            var go = UnityEngine.Object.Instantiate(_data.Asset);
            _original_layer = go.layer;
            go.transform.SetParent(_data.ForBalckScreen ? take_play.Black_Screen_Effect_Root : take_play.Effect_Root, false);
            AddComponent(go.GetComponentsInChildren<Animator>(true));
            AddComponent(go.GetComponentsInChildren<Animation>(true));
            AddComponent(go.GetComponentsInChildren<ParticleSystem>(true));
            _effects.Add(go);
            return go.transform;
        }

        /// <summary>
        /// Rebuilds entities from scratch: earlier effects are destroyed and forgotten and the
        /// GetMovedTransfrom counter restarts. Invalid points leave no pairs and skip the layer
        /// update.
        /// </summary>
        protected override void _InitialEntity()
        {
           
            move_index_paires.Clear();
            _DestroyEffect();
            _effects.Clear();
            _externControlledNum = 0;
            if (!_IsPointValid())
            {
                return;
            }
            // With an asset, one effect per source and destination pairing; without one, a single
            // pair uses the actor's own transform with indices 0 and 0 and a true flag.
            if (_data.Asset != null)
            {
                // 为每个源和目标创建特效
                for (int source_index = 0; source_index < source_point_infos.Count; source_index++)
                {
                    for (int destination_index = 0; destination_index < destination_point_infos.Count; destination_index++) 
                    {
                        // Each effect starts at the source pose with its prefab scale multiplied
                        // per axis by InitScale, e.g. prefab (1,2,1) with InitScale (2,2,2) gives
                        // (2,4,2).
                        var trans = _CreateEffect();
                        if (trans != null)
                        {
                            var source_info = source_point_infos[source_index];
                            var axis_handler = trans.GetComponent<TakeEffectTransformer>();
                            trans.position = source_info.GetPosition();
                            trans.rotation = source_info.GetRotation();
                            trans.localScale = new Vector3(trans.localScale.x * _data.InitScale.x, trans.localScale.y * _data.InitScale.y, trans.localScale.z * _data.InitScale.z);
                            // Only effects carrying a TakeEffectTransformer are stretched toward
                            // the destination; others stay at the source pose.
                            if (axis_handler != null)
                            {
                                var destination_info = destination_point_infos[destination_index];
                            MovePointInfo destinationPoint = TakeUtility.ApplyMoveInfoOffset(destination_info, MoveConfig.DestinationPositionOffset, MoveConfig.DestinationRotationOffset, destination_info.RealPositionOffset);
                                // When the destination belongs to an actor, that actor refines the
                                // offset point relative to the source MovePoint.
                                if (destination_info.Actor != null)
                                {
                                    destinationPoint = destination_info.Actor.GetDestinationMovePoint(source_info.MovePoint, destinationPoint, MoveConfig.IsNeedOffsetMovePoint);
                                }
                                axis_handler.RescaleAndRelocate(source_info.GetPosition(), destinationPoint.Position);
                            }
                        }

                        // The pair is added even when trans is null, so pair order follows the
                        // source-by-destination loop.
                        move_index_paires.Add(new IndexPaire(trans, false, source_index, destination_index));
                    }
                }
            }
            else
            {
                // 没有特效资产的情况下的处理逻辑
                // 使用 Actor 的 transform 直接创建一个映射
                move_index_paires.Add(new IndexPaire(Actor.transform, true, 0, 0));
            }
            // With no asset _effects is empty and this does nothing.
            SetEffectLayer(_track.LayerIndex);
        }

        /// <summary>
        /// Hands out effects in creation order, one per call: with 4 effects, calls 1 to 4 return
        /// them and call 5 instantiates a fifth, which _CreateEffect appends so the count again
        /// matches the counter.
        /// </summary>
        public Transform GetMovedTransfrom(MoveClipPointInfo sourceInfo, MoveClipPointInfo destinationInfo)
        {
            _externControlledNum++;
            if (_effects.Count < _externControlledNum)
            {
                return _CreateEffect();
            }
            else
            {

                return _effects[_externControlledNum - 1].transform;
            }
        }

        public override void OnReset()
        {
            base.OnReset();
            if (_data.Asset != null)
            {

            } else
            {
                // Only the no-asset case is restored: the actor transform held in the first pair
                // returns to its OnEnter position, rotation and scale.
                if (move_index_paires.Count > 0)
                {
                    Transform trans = move_index_paires[0].Entity;
                    trans.position = _original_point_info.Position;
                    trans.rotation = _original_point_info.Rotation;
                    trans.localScale = _original_point_info.Scale;
                }

            }
           


        }
        /// <summary>
        /// Destroys effects before the base interrupt, then restores the actor's OnEnter pose the
        /// same way OnReset does when there is no asset.
        /// </summary>
        public override void OnInterrupt()
        {
            _DestroyEffect();
            base.OnInterrupt();
            if (_data.Asset != null)
            {

            }
            else
            {

                if (move_index_paires.Count > 0)
                {
                    Transform trans = move_index_paires[0].Entity;
                    trans.position = _original_point_info.Position;
                    trans.rotation = _original_point_info.Rotation;
                    trans.localScale = _original_point_info.Scale;
                }

            }
        }
        /// <summary>
        /// Only root layers are compared: an effect whose root already has the layer is skipped
        /// even if its children differ.
        /// </summary>
        public void SetEffectLayer(int layer)
        {
            foreach (var go in _effects)
            {
                if (go.layer != layer)
                {
                    TakeUtility.SetLayerRecursively(go, layer);
                }
            }
        }
        /// <summary>
        /// Every effect gets the single recorded _original_layer, the layer of the last effect
        /// spawned.
        /// </summary>
        public void ResetEffectLayer()
        {
            foreach (var go in _effects)
            {
                TakeUtility.SetLayerRecursively(go, _original_layer);
            }
        }
    }

}
