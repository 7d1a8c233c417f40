namespace Norribex
{
	using System;
	using System.Collections.Generic;
	/// <summary>
	/// Compares weak references by target, treating dead references and null targets as equal;
	/// GetHashCode gives both hash 0.
	/// </summary>
	public class WeakReferenceEquality : IEqualityComparer<WeakReference>
	{

		public bool Equals(WeakReference x, WeakReference y)
		{
			if (!x.IsAlive)
				return !y.IsAlive || y.Target == null;
			if (!y.IsAlive)
				return x.Target == null;

			// Both targets are typed object, so this tests reference identity rather than calling
			// Equals.
			return x.Target == y.Target;
		}

		public int GetHashCode(WeakReference obj)
		{
			if (!obj.IsAlive)
				return 0;
			object target = obj.Target;
			if (target == null)
				return 0;
			return target.GetHashCode();
		}
	}
}
