using UnityEngine;

namespace Norribex
{
	/// <summary>
	/// Glow around the objects whose ScreenSilhouetteOutline is on: their outline colour is kept
	/// at half size, blurred and laid over the frame. With nothing outlined the frame passes
	/// through, except on the frame an outlined object went away.
	/// </summary>
	[System.Serializable]
	public abstract class ScreenOutline : ScreenEffect
	{
		[FloatSlider(0f, 4f, 1f)]
		public float BlurOffset = 1f;

		public override string ShaderName { get { return "Hidden/Screen/Outline"; } }

		public override void DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			if (!ScreenOutlineManager.IsDirty && !_HasOutlined())
			{
				Graphics.Blit(source, destination);
				return;
			}

			ScreenShaderUtil.Initialize();
			int width = source.width / 2;
			int height = source.height / 2;
			var buffer = RenderTexture.GetTemporary(width, height, 0, source.format);
			var buffer_blur1 = RenderTexture.GetTemporary(width, height, 0, source.format);
			var buffer_blur2 = RenderTexture.GetTemporary(width, height, 0, source.format);

			// Pass 0 keeps the outline colour, pass 1 blurs it, pass 2 lays it over the frame.
			Graphics.Blit(source, buffer, material, 0);
			material.SetVector(ScreenShaderUtil.OutlineBufferTexelSize, new Vector4(1f / width, 1f / height, 0f, 0f));
			material.SetFloat(ScreenShaderUtil.OutlineBlurOffset, BlurOffset);
			material.SetTexture(ScreenShaderUtil.OutlineBlur1, buffer);
			Graphics.Blit(buffer, buffer_blur1, material, 1);
			material.SetTexture(ScreenShaderUtil.OutlineBlur2, buffer_blur1);
			Graphics.Blit(buffer_blur1, buffer_blur2, material, 1);
			material.SetTexture(ScreenShaderUtil.OutlineBuffer, buffer);
			material.SetTexture(ScreenShaderUtil.OutlineBlurred, buffer_blur2);
			Graphics.Blit(source, destination, material, 2);

			RenderTexture.ReleaseTemporary(buffer);
			RenderTexture.ReleaseTemporary(buffer_blur1);
			RenderTexture.ReleaseTemporary(buffer_blur2);
		}

		static bool _HasOutlined()
		{
			var outliners = ScreenOutlineManager.GetEnumerator();
			while (outliners.MoveNext())
			{
				if (outliners.Current.Outlined)
					return true;
			}
			return false;
		}
	}
}
