/*
 * Moves the track actor's hierarchy onto the clip's layer for the clip's span, and optionally the
 * play group's effects too, then restores the layer on exit or interrupt.
 */
using UnityEngine;

namespace Framework.Take
{
    public class PlotActorModifyLayerPlayClip : TakePlayClip
    {
        public PlotActorModifyLayerPlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        private PlotActorModifyLayerClipData _data => (PlotActorModifyLayerClipData)ClipData;

        public override float Length => _data.Length;

        /// <summary>
        /// Only the root's layer is saved, so on restore every child takes the root's former layer.
        /// </summary>
        private int _original_layer;

        public override void OnEnter()
        {
            base.OnEnter();

            // Without an actor nothing is changed and _original_layer is not recorded.
            if (Actor == null)
            {
                Develop.LogError("null actor");
                return;
            }

            // Recorded before the change, so _ResetLayer restores the layer the root had on entry.
            _original_layer = Actor.layer;
            TakeUtility.SetLayerRecursively(Actor, _data.Layer);

            if (_data.IncludeEffect)
            {
                ((PlotActorPlayGroup)parent._parent).SetEffectLayer(_data.Layer);
            }
        }

        public override void OnExit()
        {
            base.OnExit();
            _ResetLayer();
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();
            _ResetLayer();
        }

        /// <summary>
        /// Shared by OnExit and OnInterrupt, so an ended clip and a cut-short clip restore the
        /// layers the same way.
        /// </summary>
        void _ResetLayer()
        {
            if (Actor == null)
            {
                Develop.LogError("null actor");
                return;
            }

            TakeUtility.SetLayerRecursively(Actor, _original_layer);

            if (_data.IncludeEffect)
            {
                ((PlotActorPlayGroup)parent._parent).ResetEffectLayer();
            }
        }
    }
}
