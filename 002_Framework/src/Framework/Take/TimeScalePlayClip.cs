/*
 * Clip that scales a Chronos clock while it plays, either by multiplying it or by adding to it,
 * weighted by the clip's blend weight. The clock is chosen on entering. Each tick swaps the
 * previous contribution for the new one. Exit, interrupt and destroy all call OnReset, which
 * removes the last contribution and restores the neutral stored value.
 */
using Chronos;

namespace Framework.Take {
    public class TimeScalePlayClip : TakePlayClip {
        public TimeScalePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data) { }

        public TimeScaleClipData TimeScaleClipData => ClipData as TimeScaleClipData;

        private float _last_scale;
        private GlobalClock _clock;

        public override void OnInitialize() {
            base.OnInitialize();
            // _last_scale starts at the neutral value of its mode, 1 for Multiply and 0 for
            // additive, so the first tick has nothing to swap out.
            _last_scale = TimeScaleClipData.ScaleEnum == TimeScaleClipData.ScaleType.Multiply ? 1 : 0;
        }

        public override void OnEnter() {
            base.OnEnter();

            _clock = TimeScaleClipData.ScopeEnum == TimeScaleClipData.ScopeType.Global
                ? Timekeeper.instance.TakeRoot
                : Timekeeper.instance.GetTakeClock(take_play);
        }

        public override void OnTick() {
            base.OnTick();

            float weight = GetClipWeight(PlayTime);
            float scale = TimeScaleClipData.GlobalScale;

            if(TimeScaleClipData.ScaleEnum == TimeScaleClipData.ScaleType.Multiply) {
                scale = 1 + (scale - 1) * weight;
                // Undo last tick's factor and apply the new one, so other clips scaling the same
                // clock keep their share. GlobalScale 0.5 gives 1 at weight 0 and 0.5 at weight 1,
                // and the clock goes 1 → 0.5 → 1 over the blends.
                _clock.localTimeScale *= scale / _last_scale;
            } else {
                // In additive mode, a GlobalScale of 0.4 at weight 0.5 contributes 0.2; if the
                // last tick contributed 0.1, the clock rises by 0.1.
                scale *= weight;
                _clock.localTimeScale += scale - _last_scale;
            }

            _last_scale = scale;
        }

        public override void OnExit() {
            base.OnExit();

            OnReset();
        }

        public override void OnReset() {
            base.OnReset();

            // A clip destroyed before it entered has no clock and nothing to undo.
            if (_clock == null) {
                return;
            }
            if(TimeScaleClipData.ScaleEnum == TimeScaleClipData.ScaleType.Multiply) {
                _clock.localTimeScale /= _last_scale;
            } else {
                _clock.localTimeScale -= _last_scale;
            }
            _clock.ComputeTimeScale();
            // Restoring the neutral value turns a second OnReset into a no-op, so OnExit followed
            // by OnDestroy removes the contribution only once.
            _last_scale = TimeScaleClipData.ScaleEnum == TimeScaleClipData.ScaleType.Multiply ? 1 : 0;
        }

        public override void OnInterrupt() {
            base.OnInterrupt();
            OnReset();
        }

        public override void OnDestroy() {
            base.OnDestroy();
            OnReset();
        }
    }
}
