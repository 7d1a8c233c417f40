// Stand-in for UnityEngine.Rendering.SphericalHarmonicsL2 (Unity engine): real L2 spherical-harmonic coefficients (3 colour channels x 9).
using System;

namespace UnityEngine.Rendering
{
    public unsafe struct SphericalHarmonicsL2 : IEquatable<SphericalHarmonicsL2>
    {
        private fixed float m_Coefficients[27];

        public float this[int rgb, int coefficient]
        {
            get
            {
                CheckIndex(rgb, coefficient);
                return m_Coefficients[rgb * 9 + coefficient];
            }
            set
            {
                CheckIndex(rgb, coefficient);
                m_Coefficients[rgb * 9 + coefficient] = value;
            }
        }

        private static void CheckIndex(int rgb, int coefficient)
        {
            if (rgb < 0 || rgb > 2 || coefficient < 0 || coefficient > 8)
            {
                throw new IndexOutOfRangeException("Invalid index!");
            }
        }

        public void AddDirectionalLight(Vector3 direction, Color color, float intensity)
        {
            Vector3 d = direction.normalized;
            float[] basis = new float[9];
            basis[0] = 0.2820948f;
            basis[1] = 0.4886025f * d.y;
            basis[2] = 0.4886025f * d.z;
            basis[3] = 0.4886025f * d.x;
            basis[4] = 1.0925485f * d.x * d.y;
            basis[5] = 1.0925485f * d.y * d.z;
            basis[6] = 0.3153916f * (3f * d.z * d.z - 1f);
            basis[7] = 1.0925485f * d.x * d.z;
            basis[8] = 0.5462742f * (d.x * d.x - d.y * d.y);
            float scale = intensity * Mathf.PI;
            for (int i = 0; i < 9; i++)
            {
                m_Coefficients[i] += basis[i] * color.r * scale;
                m_Coefficients[9 + i] += basis[i] * color.g * scale;
                m_Coefficients[18 + i] += basis[i] * color.b * scale;
            }
        }

        public static SphericalHarmonicsL2 operator *(SphericalHarmonicsL2 lhs, float rhs)
        {
            SphericalHarmonicsL2 r = new SphericalHarmonicsL2();
            for (int i = 0; i < 27; i++)
            {
                r.m_Coefficients[i] = lhs.m_Coefficients[i] * rhs;
            }
            return r;
        }

        /// <summary>
        /// No ==, != or + operator here, unlike Unity, which compares the 27 coefficients exactly
        /// and adds them one by one.
        /// </summary>
        public bool Equals(SphericalHarmonicsL2 other)
        {
            for (int i = 0; i < 27; i++)
            {
                if (m_Coefficients[i] != other.m_Coefficients[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object other)
        {
            return other is SphericalHarmonicsL2 && Equals((SphericalHarmonicsL2)other);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            for (int i = 0; i < 27; i++)
            {
                hash = hash * 23 + m_Coefficients[i].GetHashCode();
            }
            return hash;
        }
    }
}
