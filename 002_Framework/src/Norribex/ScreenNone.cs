/*
 * Pass-through effect with no shader: it reports itself as always ready, never awake and usable in
 * place, and copies source to destination only when they are different textures.
 */
using UnityEngine;

namespace Norribex
{
	[System.Serializable]
	public abstract class ScreenNone : ScreenEffect
	{
		public override string ShaderName { get { return null; } }
		public override bool CheckResources()	{ return true; }

		public override bool IsEffectAwaken { get { return false; } }
		public override bool IsSelfDestination { get { return true; } }

		public override void DoScreenEffect(RenderTexture source, RenderTexture destination, Camera target)
		{
			if (source != destination)
				Graphics.Blit(source, destination);
		}
	}
}
