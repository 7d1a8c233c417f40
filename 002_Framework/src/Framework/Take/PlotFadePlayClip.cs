/*
 * Fade clip that copies the fade colour on entering. On each update it sets the alpha from the
 * clip's progress, PlayTime / Length.
 */
using UnityEngine;

namespace Framework.Take {
    public class PlotFadePlayClip : TakePlayClip {
        public PlotFadePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data) { }

        protected PlotFadeClipData _data { get { return (PlotFadeClipData)ClipData; } }

        private Color _color;

        public override float Length {
            get {
                return _data.Length;
            }
        }

        public override void OnEnter() {
            base.OnEnter();
            _color = _data.FadeColor;
        }

        protected override void OnUpdate() {
            base.OnUpdate();
            switch (_data.FadeType) {
            case FadeType.FadeIn:
                // Mathf.Lerp clamps its factor to 0..1. With Length 2 and PlayTime 0.5, a fade-in
                // gives alpha 0.75 and a fade-out gives 0.25.
                _color.a = Mathf.Lerp(1, 0, PlayTime / Length);
                break;
            case FadeType.FadeOut:
                _color.a = Mathf.Lerp(0, 1, PlayTime / Length);
                break;
            }
        }
    }
}
