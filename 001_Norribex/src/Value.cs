/*
 * Exchanges two variables of any type through their references.
 */
namespace Norribex
{
	public static class Value
	{
		public static void Swap<T>(ref T value_a, ref T value_b)
		{
			var tmp = value_a;
			value_a = value_b;
			value_b = tmp;
		}
	}
}
