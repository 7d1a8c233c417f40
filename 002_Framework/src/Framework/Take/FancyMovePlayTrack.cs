/*
 * Fancy-move play track that holds an effect layer index, first Unity's "Default" layer, and hands
 * it to each of its clips when the index is set. ResetEffectLayer asks each clip to restore its
 * layer.
 */
using UnityEngine;

namespace Framework.Take
{
    public class FancyMovePlayTrack : TakePlayTrack
    {
        private int _layer_index;
        private FancyMoveTrackData _data => (FancyMoveTrackData)TrackData;

        public FancyMovePlayTrack(TakePlay take_play, TakePlayGroup group, FancyMoveTrackData data)
            : base(take_play, group, data)
        {
            // Only stored here; the clips get a layer only once LayerIndex is assigned.
            _layer_index = LayerMask.NameToLayer("Default");
        }

        public int LayerIndex
        {
            get { return _layer_index; }
            set
            {
                _layer_index = value;
                // Each clip is cast to FancyMovePlayClip, so a clip of any other type throws here.
                foreach (var clip in ActionClips)
                    ((FancyMovePlayClip)clip).SetEffectLayer(_layer_index);
            }
        }

        public void ResetEffectLayer()
        {
            foreach (var clip in ActionClips)
                ((FancyMovePlayClip)clip).ResetEffectLayer();
        }
    }
}
