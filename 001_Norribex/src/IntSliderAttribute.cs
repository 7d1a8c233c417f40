/*
 * Declares a field-only Unity property attribute for integer sliders, taking a minimum, a maximum
 * and optionally a default value.
 */
using System;
using UnityEngine;

namespace Norribex
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class IntSliderAttribute : PropertyAttribute
	{
		public IntSliderAttribute(int min, int max){}

		// @deafult_value デフォルト値
		public IntSliderAttribute(int min, int max, int default_value){}
	}
}
