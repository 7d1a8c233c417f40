/*
 * Derives from System.Attribute rather than PropertyAttribute, unlike the other field attributes
 * here.
 */
using System;

namespace Norribex
{
	// フィールド一つ分にラベルを表示する
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class LabelAttribute : Attribute
	{
		public LabelAttribute(string label_text){}
	}
}
