/*
 * Declares a field-only Unity property attribute whose single constructor takes a group name.
 */
using System;
using UnityEngine;

namespace Norribex
{
	// フィールドの前に一段下げた水平線と下げ状態のラベルを挿入する
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class GroupStartAttribute : PropertyAttribute
	{
		public GroupStartAttribute(string name){}
	}
}
