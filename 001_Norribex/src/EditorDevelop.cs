/*
 * Calls to RepaintAllGameViews compile away unless the NOT_USED symbol is defined.
 */
using System.Diagnostics;

namespace Norribex
{
	public static class EditorDevelop
	{
		[Conditional("NOT_USED")]
		public static void RepaintAllGameViews() {}
	}
}
