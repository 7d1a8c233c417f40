/*
 * Declares a field-only Unity property attribute whose constructor takes no arguments.
 */
using System;
using UnityEngine;

namespace Norribex
{
	// フィールドの前に一段下げ状態から戻す境界線を挿入する
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class GroupEndAttribute : PropertyAttribute
	{
		public GroupEndAttribute(){}
	}
}
