/*
 * Pools RenderTextures matched by width and height only. The static constructor picks the first
 * supported format from a fixed list as the fallback for creation. GetTexture hands back a pooled
 * texture of matching size, ignoring the requested depth and format, or else creates a new one.
 * PutTexture appends a texture for later reuse.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
namespace Framework {
	public static class RenderTexturePool {
		private static RenderTextureFormat _default;

		static RenderTexturePool()
		{
			_default = RenderTextureFormat.Default;

			RenderTextureFormat[] formats = 
			{
				RenderTextureFormat.ARGB32,
				RenderTextureFormat.BGRA32,
				RenderTextureFormat.ARGBFloat,
				RenderTextureFormat.ARGBHalf,
			};

			foreach (var format in formats)
			{
				if (SystemInfo.SupportsRenderTextureFormat(format))
				{
					_default = format;
					break;
				}
			}
		}

		private static LinkedList<RenderTexture> _pools = new LinkedList<RenderTexture>();

		public static RenderTexture GetTexture(Int32 width, Int32 height, Int32 depth = 24, RenderTextureFormat format = RenderTextureFormat.ARGB32)
		{
			foreach (var texture in _pools)
			{
				if (texture.width == width && texture.height == height)
				{
					// Returning right after Remove keeps the foreach from advancing over the
					// changed list.
					_pools.Remove(texture);
					texture.name = "PoolGetTexture";
					return texture;
				}
			}

			// An unsupported requested format falls back to the one chosen in the static
			// constructor.
			if (!SystemInfo.SupportsRenderTextureFormat(format))
			{
				format = _default;
			}

			var t = new RenderTexture(width, height, depth, format) { name = "NewPoolTexture" };

			return t;
		}

		public static void PutTexture(RenderTexture texture)
		{
			texture.name = "PutTexture";
			// Nothing stops the same texture from being added twice.
			_pools.AddLast(texture);
		}
	}
}
