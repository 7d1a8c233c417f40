/*
 * Float, double and Unity vector-type comparisons against an absolute tolerance, plus
 * integer-to-float division, ceiling division, wrap-around into a range, and rounding to decimal
 * digits. Every composite IsSame compares component by component through the scalar IsSame, and
 * every IsNotSame combines the scalar IsNotSame with OR. The overloads without an epsilon use
 * EPSILON for floats and DOUBLE_EPSILON for doubles.
 */
namespace Norribex
{
	using UnityEngine;
	public static class Mathy
	{
		/// <summary>
		/// Absolute tolerance, not relative to the size of the operands.
		/// </summary>
		public const float EPSILON = 1E-06f;
		public const double DOUBLE_EPSILON = 1E-10;
		/// <summary>
		/// Both bounds are inclusive. A NaN input fails both comparisons, so IsZero and IsNotZero
		/// both return false for NaN.
		/// </summary>
		public static bool IsZero(this float value)
		{
			return (value >= -EPSILON && value <= EPSILON);
		}
		public static bool IsZero(this float value, float epsilon)
		{
			return (value >= -epsilon && value <= epsilon);
		}
		public static bool IsNotZero(this float value)
		{
			return (value < -EPSILON || value > EPSILON);
		}
		public static bool IsNotZero(this float value, float epsilon)
		{
			return (value < -epsilon || value > epsilon);
		}
		public static bool IsZero(this double value)
		{
			return (value >= -DOUBLE_EPSILON && value <= DOUBLE_EPSILON);
		}
		public static bool IsZero(this double value, double epsilon)
		{
			return (value >= -epsilon && value <= epsilon);
		}
		public static bool IsNotZero(this double value)
		{
			return (value < -DOUBLE_EPSILON || value > DOUBLE_EPSILON);
		}
		public static bool IsNotZero(this double value, double epsilon)
		{
			return (value < -epsilon || value > epsilon);
		}
		/// <summary>
		/// True only when all three components are within EPSILON; IsNotZero below is its exact
		/// negation.
		/// </summary>
		public static bool IsZero(this Vector3 value)
		{
			return
				(
					(value.x >= -EPSILON && value.x <= EPSILON) &&
					(value.y >= -EPSILON && value.y <= EPSILON) &&
					(value.z >= -EPSILON && value.z <= EPSILON)
				);
		}
		public static bool IsZero(this Vector3 value, float epsilon)
		{
			return
				(
					(value.x >= -epsilon && value.x <= epsilon) &&
					(value.y >= -epsilon && value.y <= epsilon) &&
					(value.z >= -epsilon && value.z <= epsilon)
				);
		}
		public static bool IsNotZero(this Vector3 value)
		{
			return
				(value.x < -EPSILON || value.x > EPSILON) ||
				(value.y < -EPSILON || value.y > EPSILON) ||
				(value.z < -EPSILON || value.z > EPSILON);
		}
		public static bool IsNotZero(this Vector3 value, float epsilon)
		{
			return
				(value.x < -epsilon || value.x > epsilon) ||
				(value.y < -epsilon || value.y > epsilon) ||
				(value.z < -epsilon || value.z > epsilon);
		}
		/// <summary>
		/// Compares the difference with IsZero, so the tolerance is absolute. If both values have
		/// magnitude 16 or more, adjacent floats lie farther apart than EPSILON, and only equal
		/// values match.
		/// </summary>
		public static bool IsSame(float left, float right)
		{
			return IsZero(left - right);
		}
		public static bool IsSame(float left, float right, float epsilon)
		{
			return IsZero(left - right, epsilon);
		}
		/// <summary>
		/// The only member of the IsSame family declared as an extension, so it can be called as
		/// a.IsNotSame(b).
		/// </summary>
		public static bool IsNotSame(this float left, float right)
		{
			return IsNotZero(left - right);
		}
		public static bool IsNotSame(float left, float right, float epsilon)
		{
			return IsNotZero(left - right, epsilon);
		}
		public static bool IsSame(double left, double right)
		{
			return IsZero(left - right);
		}
		public static bool IsNotSame(double left, double right)
		{
			return IsNotZero(left - right);
		}
		public static bool IsSame(Vector2 left, Vector2 right)
		{
			return IsSame(left.x, right.x) && IsSame(left.y, right.y);
		}
		public static bool IsNotSame(Vector2 left, Vector2 right)
		{
			return IsNotSame(left.x, right.x) || IsNotSame(left.y, right.y);
		}
		public static bool IsSame(Vector3 left, Vector3 right)
		{
			return IsSame(left.x, right.x) && IsSame(left.y, right.y) && IsSame(left.z, right.z);
		}
		public static bool IsNotSame(Vector3 left, Vector3 right)
		{
			return IsNotSame(left.x, right.x) || IsNotSame(left.y, right.y) || IsNotSame(left.z, right.z);
		}
		public static bool IsSame(Vector4 left, Vector4 right)
		{
			return IsSame(left.x, right.x) && IsSame(left.y, right.y) && IsSame(left.z, right.z) && IsSame(left.w, right.w);
		}
		public static bool IsNotSame(Vector4 left, Vector4 right)
		{
			return IsNotSame(left.x, right.x) || IsNotSame(left.y, right.y) || IsNotSame(left.z, right.z) || IsNotSame(left.w, right.w);
		}
		public static bool IsSame(Color left, Color right)
		{
			return IsSame(left.r, right.r) && IsSame(left.g, right.g) && IsSame(left.b, right.b) && IsSame(left.a, right.a);
		}
		public static bool IsNotSame(Color left, Color right)
		{
			return IsNotSame(left.r, right.r) || IsNotSame(left.g, right.g) || IsNotSame(left.b, right.b) || IsNotSame(left.a, right.a);
		}
		public static bool IsSame(Rect left, Rect right)
		{
			return IsSame(left.x, right.x) && IsSame(left.y, right.y) && IsSame(left.width, right.width) && IsSame(left.height, right.height);
		}
		/// <summary>
		/// The same per-field test with a caller-given tolerance; there is no matching IsNotSame
		/// overload with an epsilon.
		/// </summary>
		public static bool IsSame(Rect left, Rect right, float epsilon)
		{
			return IsSame(left.x, right.x, epsilon) && IsSame(left.y, right.y, epsilon) && IsSame(left.width, right.width, epsilon) && IsSame(left.height, right.height, epsilon);
		}
		public static bool IsNotSame(Rect left, Rect right)
		{
			return IsNotSame(left.x, right.x) || IsNotSame(left.y, right.y) || IsNotSame(left.width, right.width) || IsNotSame(left.height, right.height);
		}
		/// <summary>
		/// Compares raw components, so q and -q, which describe the same rotation, are reported as
		/// not the same.
		/// </summary>
		public static bool IsSame(Quaternion left, Quaternion right)
		{
			return IsSame(left.x, right.x) && IsSame(left.y, right.y) && IsSame(left.z, right.z) && IsSame(left.w, right.w);
		}
		public static bool IsNotSame(Quaternion left, Quaternion right)
		{
			return IsNotSame(left.x, right.x) || IsNotSame(left.y, right.y) || IsNotSame(left.z, right.z) || IsNotSame(left.w, right.w);
		}
		/// <summary>
		/// Converting before dividing keeps the fraction: 1 and 2 give 0.5 instead of integer 0. A
		/// zero divisor yields infinity or NaN rather than throwing.
		/// </summary>
		public static float DivToFloat(int value1, int value2)
		{
			return (float)value1 / (float)value2;
		}
		public static float DivToFloat(uint value1, int value2)
		{
			return (float)value1 / value2;
		}
		public static float DivToFloat(int value1, uint value2)
		{
			return value1 / (float)value2;
		}
		public static float DivToFloat(uint value1, uint value2)
		{
			return (float)value1 / (float)value2;
		}
		/// <summary>
		/// 1 + (n - 1) / d rounds up for positive n: 7 and 3 give 1 + 6 / 3 = 3, and 6 and 3 give 1
		/// + 5 / 3 = 2. Zero short-circuits to 0, and a zero divisor with nonzero n throws
		/// DivideByZeroException.
		/// </summary>
		public static int DivCeling(int value1, int value2)
		{
			return (value1 == 0 ? 0 : 1 + (value1 - 1) / value2);
		}
		public static uint DivCeling(uint value1, uint value2)
		{
			return (value1 == 0 ? (uint)0 : 1 + (value1 - 1) / value2);
		}
		/// <summary>
		/// C# % keeps the sign of the dividend, so a negative remainder is shifted up by range: -7
		/// with range 3 gives -1, then 2. The result lies in [0, range) for a positive range.
		/// </summary>
		public static int FoldValue(int value, int range)
		{
			value = value % range;
			return value >= 0 ? value : value + range;
		}
		/// <summary>
		/// Unsigned values are never negative, so the remainder needs no correction.
		/// </summary>
		public static uint FoldValue(uint value, uint range)
		{
			return value % range;
		}
		/// <summary>
		/// Same wrap as the int form: -0.5 with range 2 gives -0.5 % 2 = -0.5, then 1.5.
		/// </summary>
		public static float FoldValue(float value, float range)
		{
			value = value % range;
			return value >= 0 ? value : value + range;
		}
		public static double FoldValue(double value, double range)
		{
			value = value % range;
			return value >= 0 ? value : value + range;
		}
		/// <summary>
		/// Scales, rounds to an integer, then scales back: 1.2345 with 2 digits becomes 123.45,
		/// then 123, then 1.23. Negative digits round to tens and above: 1234 with -1 becomes 1230.
		/// Mathf.Round sends halves to the even integer.
		/// </summary>
		public static float Round(this float value, int digits)
		{
			var range = Mathf.Pow(10, digits);
			return Mathf.Round(value * range) / range;
		}
		public static Vector3 Round(this Vector3 value, int digits)
		{
			return new Vector3(value.x.Round(digits), value.y.Round(digits), value.z.Round(digits));
		}
	}
}
