/*
 * Declares a field-only Unity property attribute for float sliders, with constructors taking a
 * minimum and optionally a maximum, toggle flag and default value. Calls to ResetValue compile
 * away outside the Unity editor.
 */
using System;
using System.Diagnostics;
using UnityEngine;

namespace Norribex
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class FloatSliderAttribute : PropertyAttribute
	{
		public FloatSliderAttribute(float min){}
		public FloatSliderAttribute(float min, float max){}
		public FloatSliderAttribute(bool can_toggle, float min, float max){}

		// @deafult_value デフォルト値
		public FloatSliderAttribute(float min, float max, float default_value){}
		public FloatSliderAttribute(bool can_toggle, float min, float max, float default_value){}
        
		// リセット時の値
		[Conditional("UNITY_EDITOR")]
		// ReSharper disable once UnusedParameter.Global
		public static void ResetValue(object owner_object)
		{}
	}
}
