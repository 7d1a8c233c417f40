// Stand-in for DOTween's shortcut extensions (DG.Tweening): tweens of Transform, RectTransform and CanvasGroup values.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Tweener t = DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration);
            t.target = target;
            return t;
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Tweener t = DOTween.To(() => target.localPosition,
                x => target.localPosition = snapping ? Snap(x) : x, endValue, duration);
            t.target = target;
            return t;
        }

        public static Tweener DOPath(this Transform target, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10,
            Color? gizmoColor = null)
        {
            return DOTween.Add(new PathTweener(target, path, duration, pathType));
        }

        internal static Vector3 Snap(Vector3 v)
        {
            return new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Tweener t = DOTween.To(() => target.anchoredPosition,
                x => target.anchoredPosition = snapping ? new Vector2(Mathf.Round(x.x), Mathf.Round(x.y)) : x,
                endValue, duration);
            t.target = target;
            return t;
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            Tweener t = DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration);
            t.target = target;
            return t;
        }
    }

    internal sealed class PathTweener : Tweener
    {
        readonly Transform _transform;
        readonly Vector3[] _waypoints;
        readonly PathType _type;
        readonly List<Vector3> _points = new List<Vector3>();
        float[] _lengths;
        float _total;

        public PathTweener(Transform transform, Vector3[] waypoints, float duration, PathType type)
        {
            _transform = transform;
            _waypoints = waypoints ?? new Vector3[0];
            _type = type;
            target = transform;
            this.duration = duration;
        }

        internal override void Startup()
        {
            _points.Clear();
            _points.Add(_transform.position);
            _points.AddRange(_waypoints);
            _lengths = new float[_points.Count];
            _total = 0f;
            for (int i = 1; i < _points.Count; i++)
            {
                _lengths[i] = Vector3.Distance(_points[i - 1], _points[i]);
                _total += _lengths[i];
            }
        }

        internal override void Apply(float easedProgress)
        {
            if (_points.Count < 2 || _total <= 0f)
            {
                return;
            }
            float distance = Mathf.Clamp01(easedProgress) * _total;
            int i = 1;
            while (i < _points.Count - 1 && distance > _lengths[i])
            {
                distance -= _lengths[i];
                i++;
            }
            float t = _lengths[i] <= 0f ? 1f : Mathf.Clamp01(distance / _lengths[i]);
            _transform.position = _type == PathType.CatmullRom ? CatmullRom(i, t) : Vector3.Lerp(_points[i - 1], _points[i], t);
        }

        Vector3 CatmullRom(int i, float t)
        {
            Vector3 p0 = _points[Mathf.Max(i - 2, 0)];
            Vector3 p1 = _points[i - 1];
            Vector3 p2 = _points[i];
            Vector3 p3 = _points[Mathf.Min(i + 1, _points.Count - 1)];
            float t2 = t * t;
            float t3 = t2 * t;
            return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
