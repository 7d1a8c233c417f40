/*
 * Declares a field-only Unity property attribute whose constructors optionally accept brightness
 * and alpha ranges.
 */
using System;
using UnityEngine;

namespace Norribex
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ColorAttribute : PropertyAttribute
	{
		public ColorAttribute(){}
		public ColorAttribute(float min_brightness, float max_brightness){}
		public ColorAttribute(float min_brightness, float max_brightness, float min_alpha, float max_alpha){}
	}
}
