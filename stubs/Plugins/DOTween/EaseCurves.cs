// Stand-in for DOTween's easing (DG.Tweening): the usual easing curves as plain maths on a 0..1 progress.
using System;

namespace DG.Tweening.Core
{
    internal static class EaseCurves
    {
        const float BackS = 1.70158f;

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InQuad: return In(t, 2);
                case Ease.OutQuad: return Out(t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc:
                    return t < 0.5f
                        ? (1f - (float)Math.Sqrt(1 - 4 * t * t)) / 2f
                        : ((float)Math.Sqrt(1 - (-2 * t + 2) * (-2 * t + 2)) + 1f) / 2f;
                case Ease.InElastic: return Elastic(t, true);
                case Ease.OutElastic: return Elastic(t, false);
                case Ease.InOutElastic:
                    return t < 0.5f ? Elastic(2 * t, true) / 2f : 0.5f + Elastic(2 * t - 1, false) / 2f;
                case Ease.InBack: return (BackS + 1) * t * t * t - BackS * t * t;
                case Ease.OutBack: return 1f + (BackS + 1) * (t - 1) * (t - 1) * (t - 1) + BackS * (t - 1) * (t - 1);
                case Ease.InOutBack:
                    {
                        float s = BackS * 1.525f;
                        return t < 0.5f
                            ? (4 * t * t * ((s + 1) * 2 * t - s)) / 2f
                            : ((2 * t - 2) * (2 * t - 2) * ((s + 1) * (t * 2 - 2) + s) + 2) / 2f;
                    }
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce:
                    return t < 0.5f ? (1f - OutBounce(1f - 2 * t)) / 2f : (1f + OutBounce(2 * t - 1)) / 2f;
                case Ease.INTERNAL_Zero: return 1f;
                case Ease.Unset: return Out(t, 2);
                default: return t;
            }
        }

        static float In(float t, int p)
        {
            return (float)Math.Pow(t, p);
        }

        static float Out(float t, int p)
        {
            return 1f - (float)Math.Pow(1 - t, p);
        }

        static float InOut(float t, int p)
        {
            return t < 0.5f ? (float)Math.Pow(2, p - 1) * (float)Math.Pow(t, p) : 1f - (float)Math.Pow(-2 * t + 2, p) / 2f;
        }

        static float Elastic(float t, bool inward)
        {
            if (t <= 0f || t >= 1f)
            {
                return t <= 0f ? 0f : 1f;
            }
            double c = 2 * Math.PI / 3;
            if (inward)
            {
                return -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((10 * t - 10.75) * c));
            }
            return (float)(Math.Pow(2, -10 * t) * Math.Sin((10 * t - 0.75) * c)) + 1f;
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f;
            const float d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
