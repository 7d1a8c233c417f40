/*
 * Declares a field-only Unity property attribute whose single constructor takes no arguments.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

namespace Norribex
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TextureAttribute : PropertyAttribute
	{
		// フィールドがstring型の場合はファイル名
		// フィールドがTexture型の場合はマテリアルプロパティ
		[SuppressMessage("ReSharper", "UnusedParameter.Local")]
		public TextureAttribute(){}
	}
}
