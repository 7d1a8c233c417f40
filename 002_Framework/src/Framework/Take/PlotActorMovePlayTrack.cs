/*
 * Plot-actor move play track that returns the group's Actor and holds an effect layer index, first
 * Unity's "Default" layer. Setting the index hands it to every clip, and ResetEffectLayer asks
 * each clip to restore its own layer.
 */
using UnityEngine;

namespace Framework.Take
{
    public class PlotActorMovePlayTrack : TakePlayTrack
    {
        private int _layer_index;

        public PlotActorMovePlayTrack(TakePlay take_play, TakePlayGroup group, TakeTrackData data)
            : base(take_play, group, data)
        {
            _layer_index = LayerMask.NameToLayer("Default");
        }

        public override GameObject Actor => _parent.Actor;

        public int LayerIndex
        {
            get { return _layer_index; }
            set
            {
                _layer_index = value;
                // Every clip is cast to PlotActorMovePlayClip, so a clip of another type throws
                // here.
                foreach (var clip in ActionClips)
                    ((PlotActorMovePlayClip)clip).SetEffectLayer(_layer_index);
            }
        }

        public void ResetEffectLayer()
        {
            foreach (var clip in ActionClips)
                ((PlotActorMovePlayClip)clip).ResetEffectLayer();
        }
    }
}
