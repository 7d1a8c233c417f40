using System;
using System.Diagnostics;
using UnityEngine;

namespace Norribex
{
	// GUIでFloat.minからFloat.maxまで移動可能なスライダーを作る
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class FloatRangeSliderAttribute : PropertyAttribute
	{
		// 最大値までの最小値移動、最小値までの最大値移動をgapで制限できる
		public FloatRangeSliderAttribute(float min, float max, float gap){}

		// @deafult_value_min デフォルトの最小値
		// @deafult_value_max デフォルトの最大値
		public FloatRangeSliderAttribute(float min, float max, float gap, float default_min, float default_max){}

		// リセット時の値
		[Conditional("UNITY_EDITOR")]
		// ReSharper disable once UnusedParameter.Global
		public static void ResetValue(object owner_object)
		{}
	}
}
