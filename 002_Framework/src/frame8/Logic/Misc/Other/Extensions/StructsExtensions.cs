/*
 * Extension helpers for arrays and Unity value types. ArraysExtensions checks element-wise bounds
 * and builds right-rotated copies of arrays. The infinity helpers fill every component of a
 * vector, Bounds or Rect with positive or negative infinity. Those helpers receive the struct by
 * value and return the changed copy, so the caller must assign the result.
 */
using System;
using UnityEngine;

namespace frame8.Logic.Misc.Other.Extensions
{
    public static class ArraysExtensions
    {
        /// <summary>
        /// Inclusive check for each element; both bound arrays must be at least as long as arr or
        /// indexing throws, and an empty arr returns true.
        /// </summary>
        public static bool IsBetween(this float[] arr, float[] minInclusive, float[] maxInclusive)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] < minInclusive[i] || arr[i] > maxInclusive[i])
                    return false;
            }

            return true;
        }

        public static T[] GetRotatedArray<T>(this T[] arr, int rotateAmount)
        {
            var res = new T[arr.Length];
            GetRotatedArray<T>(arr, res, rotateAmount);
            return res;
        }

        /// <summary>
        /// Rotates right, moving element i to (i + rotateAmount) mod n: [a,b,c,d] with 1 gives
        /// [d,a,b,c], and with -1 it becomes 3 and gives [b,c,d,a]. result must hold at least n
        /// elements.
        /// </summary>
        public static void GetRotatedArray<T>(this T[] arr, T[] result, int rotateAmount)
        {
            var n = arr.Length;
            if (rotateAmount == 0)
            {
                Array.Copy(arr, result, n);
                return;
            }
            if (rotateAmount < 0)
                rotateAmount = rotateAmount + n;
            // Once a negative amount has n added to it, only amounts from -(n-1) to n-1 pass this
            // check; larger shifts throw.
            if (Math.Abs(rotateAmount) >= n)
                throw new InvalidOperationException();
            Array.Copy(arr, 0, result, rotateAmount, n - rotateAmount);
            Array.Copy(arr, n - rotateAmount, result, 0, rotateAmount);
        }
    }

    public static class StructsInfinityValuesExtensions
    {
        #region Vector2
        public static Vector2 SetToInfinity(this Vector2 val)
        {
            val.x = val.y = float.PositiveInfinity;
            return val;
        }
        public static Vector2 SetToNegativeInfinity(this Vector2 val)
        {
            val.x = val.y = float.NegativeInfinity;
            return val;
        }
        #endregion

        #region Vector3
        public static Vector3 SetToInfinity(this Vector3 val)
        {
            val.x = val.y = val.z = float.PositiveInfinity;
            return val;
        }
        public static Vector3 SetToNegativeInfinity(this Vector3 val)
        {
            val.x = val.y = val.z = float.NegativeInfinity;
            return val;
        }
        #endregion

        #region Vector4
        public static Vector4 SetToInfinity(this Vector4 val)
        {
            val.x = val.y = val.z = val.w = float.PositiveInfinity;
            return val;
        }
        public static Vector4 SetToNegativeInfinity(this Vector4 val)
        {
            val.x = val.y = val.z = val.w = float.NegativeInfinity;
            return val;
        }
        #endregion

        #region Bounds
        public static Bounds SetToInfinity(this Bounds val)
        {
            // Both size and center become infinite, so the extents derived from size are infinite
            // too.
            Vector3 v3 = new Vector3().SetToInfinity();
            val.size = v3;
            val.center = v3;
            return val;
        }
        public static Bounds SetToNegativeInfinity(this Bounds val)
        {
            Vector3 v3 = new Vector3().SetToNegativeInfinity();
            val.size = v3;
            val.center = v3;
            return val;
        }
        #endregion

        #region Rect
        public static Rect SetToInfinity(this Rect val)
        {
            float inf = float.PositiveInfinity;
            // The chained assignment sets all four fields (x, y, width and height) to the same
            // value.
            val.height = val.width = val.y = val.x = inf;
            return val;
        }
        public static Rect SetToNegativeInfinity(this Rect val)
        {
            float inf = float.NegativeInfinity;
            val.height = val.width = val.y = val.x = inf;
            return val;
        }
        #endregion
    }
}
