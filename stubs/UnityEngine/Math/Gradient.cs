// Stand-in for UnityEngine.Gradient, GradientColorKey, GradientAlphaKey and GradientMode (Unity engine): real key interpolation.
using System;

namespace UnityEngine
{
    public enum GradientMode
    {
        Blend = 0,
        Fixed = 1
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    [Serializable]
    public class Gradient : IEquatable<Gradient>
    {
        private GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        private GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public GradientMode mode { get; set; }

        public GradientColorKey[] colorKeys
        {
            get { return (GradientColorKey[])m_ColorKeys.Clone(); }
            set
            {
                m_ColorKeys = (GradientColorKey[])(value ?? new GradientColorKey[0]).Clone();
                Array.Sort(m_ColorKeys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public GradientAlphaKey[] alphaKeys
        {
            get { return (GradientAlphaKey[])m_AlphaKeys.Clone(); }
            set
            {
                m_AlphaKeys = (GradientAlphaKey[])(value ?? new GradientAlphaKey[0]).Clone();
                Array.Sort(m_AlphaKeys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            int n = m_ColorKeys.Length;
            if (n > 0)
            {
                int i = 0;
                while (i < n && m_ColorKeys[i].time < time)
                {
                    i++;
                }
                if (i == 0)
                {
                    c = m_ColorKeys[0].color;
                }
                else if (i == n)
                {
                    c = m_ColorKeys[n - 1].color;
                }
                else if (mode == GradientMode.Fixed)
                {
                    c = m_ColorKeys[i].color;
                }
                else
                {
                    GradientColorKey k0 = m_ColorKeys[i - 1];
                    GradientColorKey k1 = m_ColorKeys[i];
                    c = Color.LerpUnclamped(k0.color, k1.color, Mathf.InverseLerp(k0.time, k1.time, time));
                }
            }
            float alpha = 1f;
            int m = m_AlphaKeys.Length;
            if (m > 0)
            {
                int j = 0;
                while (j < m && m_AlphaKeys[j].time < time)
                {
                    j++;
                }
                if (j == 0)
                {
                    alpha = m_AlphaKeys[0].alpha;
                }
                else if (j == m)
                {
                    alpha = m_AlphaKeys[m - 1].alpha;
                }
                else if (mode == GradientMode.Fixed)
                {
                    alpha = m_AlphaKeys[j].alpha;
                }
                else
                {
                    GradientAlphaKey k0 = m_AlphaKeys[j - 1];
                    GradientAlphaKey k1 = m_AlphaKeys[j];
                    alpha = Mathf.LerpUnclamped(k0.alpha, k1.alpha, Mathf.InverseLerp(k0.time, k1.time, time));
                }
            }
            c.a = alpha;
            return c;
        }

        public bool Equals(Gradient other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (mode != other.mode || m_ColorKeys.Length != other.m_ColorKeys.Length || m_AlphaKeys.Length != other.m_AlphaKeys.Length)
            {
                return false;
            }
            for (int i = 0; i < m_ColorKeys.Length; i++)
            {
                if (!m_ColorKeys[i].Equals(other.m_ColorKeys[i]))
                {
                    return false;
                }
            }
            for (int i = 0; i < m_AlphaKeys.Length; i++)
            {
                if (!m_AlphaKeys[i].Equals(other.m_AlphaKeys[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object o)
        {
            return Equals(o as Gradient);
        }

        public override int GetHashCode()
        {
            return m_ColorKeys.Length ^ (m_AlphaKeys.Length << 8) ^ ((int)mode << 16);
        }
    }
}
