// Stand-in for DOTween's Tween, Tweener and DOTween (DG.Tweening): a small real tween runner driven by the frame loop.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens sit in one static list that a hidden component, created on the first Add, advances
    /// each frame. A tween reads its start value on its first step, sets the eased value every
    /// step, and is dropped on completion or once its Unity target is destroyed. Unlike DOTween,
    /// there are no delays, loops, sequences, or late and fixed update modes.
    /// </summary>
    public abstract class Tween
    {
        public object target;
        public TweenCallback onComplete;
        public bool isIndependentUpdate;

        internal Ease easeType = Ease.OutQuad;
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal bool killed;

        internal abstract void Startup();

        internal abstract void Apply(float easedProgress);

        internal void Step(float delta)
        {
            UnityEngine.Object unity_target = target as UnityEngine.Object;
            if (target is UnityEngine.Object && unity_target == null)
            {
                killed = true;
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            elapsed += delta;
            float progress = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            Apply(EaseCurves.Evaluate(easeType, progress));
            if (progress >= 1f)
            {
                killed = true;
                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> _getter;
        readonly DOSetter<T> _setter;
        readonly T _end;
        readonly Func<T, T, float, T> _lerp;
        T _start;

        public ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp)
        {
            _getter = getter;
            _setter = setter;
            _end = end;
            _lerp = lerp;
            this.duration = duration;
        }

        internal override void Startup()
        {
            _start = _getter();
        }

        internal override void Apply(float easedProgress)
        {
            _setter(_lerp(_start, _end, easedProgress));
        }
    }

    public class DOTween
    {
        static readonly List<Tween> _tweens = new List<Tween>();
        static DOTweenComponent _component;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Add(new ValueTweener<Vector2>(getter, setter, endValue, duration, Vector2.LerpUnclamped));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new ValueTweener<Vector3>(getter, setter, endValue, duration, Vector3.LerpUnclamped));
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (_component == null)
            {
                GameObject go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideAndDontSave;
                UnityEngine.Object.DontDestroyOnLoad(go);
                _component = go.AddComponent<DOTweenComponent>();
            }
            _tweens.Add(tween);
            return tween;
        }

        internal static void Update()
        {
            foreach (Tween tween in _tweens.ToArray())
            {
                if (!tween.killed)
                {
                    tween.Step(tween.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
                }
            }
            _tweens.RemoveAll(t => t.killed);
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update();
        }
    }
}
