/*
 * Moves every target actor's hierarchy onto the clip's layer for the clip's span, and optionally
 * the play group's effects too. It puts each actor back on its former layer on exit or interrupt.
 * OnEnter gathers the targets from the take and records each root layer before changing it.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Framework.Take
{
    //修改角色层级片段，要修改的角色使用相同的Layer名称
    public class TargetModifyLayerPlayClip : TakePlayClip
    {
        public TargetModifyLayerPlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        private TargetModifyLayerClipData _data => (TargetModifyLayerClipData)ClipData;

        public override float Length => _data.Length;

        private List<Actor> _target_actors;
        /// <summary>
        /// One entry per target actor, in the same order as _target_actors. Each holds the root's
        /// layer, and on restore the whole hierarchy returns to that layer.
        /// </summary>
        private List<int> _original_layer = new List<int>();

        public override void OnEnter()
        {
            base.OnEnter();

            _target_actors = take_play.GetActorList(_data.TargetSide, _data.TargetOnlySelf);
            _original_layer.Clear();

            //设置角色
            for (int i = 0; i < _target_actors.Count; i++)
            {
                _original_layer.Add(_target_actors[i].gameObject.layer);
                TakeUtility.SetLayerRecursively(_target_actors[i].gameObject, _data.Layer);
            }

            // Effect layers are changed through the track's parent group, which must be an
            // ActorPlayGroup for the cast to succeed.
            if (_data.IncludeEffect)
            {
                ((ActorPlayGroup)parent._parent).SetEffectLayer(_data.Layer);
            }
        }

        public override void OnExit()
        {
            base.OnExit();

            for (int i = 0; i < _target_actors.Count; i++)
            {
                TakeUtility.SetLayerRecursively(_target_actors[i].gameObject, _original_layer[i]);
            }

            if (_data.IncludeEffect)
            {
                ((ActorPlayGroup)parent._parent).ResetEffectLayer();
            }
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();
            // OnExit restores the layers and also runs base.OnExit, so the time bridge gets its
            // exit step after its interrupt step.
            OnExit();
        }
    }
}
