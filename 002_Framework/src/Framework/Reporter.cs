/*
 * Defines LoadEntity, whose calls are dropped unless the NONE symbol is defined.
 */
namespace Framework
{
	using System.Diagnostics;

	using UnityEngine;

	public static class Reporter
	{
		[Conditional("NONE")]
		public static void LoadEntity()
		{
		}
	}
}
