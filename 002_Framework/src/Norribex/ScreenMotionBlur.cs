using UnityEngine;

namespace Norribex
{
	/// <summary>
	/// Trails by accumulation: each frame is blended into a kept copy of the previous ones, which
	/// is then shown. BlurAmount is the share of the previous frames that stays.
	/// </summary>
	[System.Serializable]
	public abstract class ScreenMotionBlur : ScreenEffect
	{
		[FloatSlider(0f, 0.92f, 0.5f)]
		public float BlurAmount = 0.5f;

		RenderTexture _accumulation;

		public override string ShaderName { get { return "Hidden/Screen/MotionBlur"; } }

		public override void DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			// A new or resized buffer starts from the current frame.
			if (_accumulation == null || _accumulation.width != source.width || _accumulation.height != source.height)
			{
				if (_accumulation)
				{
					DestroyImmediate(_accumulation);
				}
				_accumulation = new RenderTexture(source.width, source.height, 0, source.format);
				Graphics.Blit(source, _accumulation);
			}

			material.SetFloat("_BlurAmount", BlurAmount);
			Graphics.Blit(source, _accumulation, material);
			Graphics.Blit(_accumulation, destination);
		}

		protected override void CleanUp()
		{
			if (_accumulation)
			{
				DestroyImmediate(_accumulation);
				_accumulation = null;
			}
			base.CleanUp();
		}
	}
}
