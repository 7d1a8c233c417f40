/*
 * Allocates the blur buffers that DOFRenderer renders through and creates three materials. Buffer
 * sizes derive from the bloom texture height and from either a fixed width or the camera aspect.
 * The blur type read in CreateResources decides both how many buffers _RTBuf holds and how large
 * each one is, and getBlurRTNum reports that same count from _blurType. The two therefore only
 * agree while _blurType is unchanged since the last allocation. ReleaseResources destroys the
 * buffers and materials and clears the array.
 */
using UnityEngine;

namespace SleekRender{
	public class RenderTextureFactory {


		public RenderTexture[] _RTBuf;

		/// <summary>
		/// The values are distinct powers of two, so states can be combined as bit flags.
		/// </summary>
		public enum BlurState
		{
			BS_None = 1,
			BS_DawnSample = 2,
			BS_BrightPass = 4,
			BS_COC = 8
		};
		public enum BlurType
		{
			BT_Cheap,     //Download and upsample
			BT_3Pass,     //Full Size Inital download as opposed to cheap
			BT_5Pass      //3 Step Downsample
		};
		public BlurType _blurType;
		public bool _preserveAspectRatio;
		public int _baseTextureWidth;
		public int _baseTextureHeight;

		public Material _brightpassBlurMaterial;
		public Material _downsampleBlurMaterial;
		public Material _dofMaterial;

		public BlurState _BlurState;
		PassRenderer _renderer;


		public RenderTextureFactory(PassRenderer renderer){
			_renderer = renderer;
		}
		/// <summary>
		/// Returns 2, 3 or 5 for the three blur types, the same lengths that CreateResources gives
		/// _RTBuf. Any other value yields 0.
		/// </summary>
		public int getBlurRTNum ()
		{
			int bufToSet = 0;
			switch (_blurType)
			{
			case BlurType.BT_Cheap:
				bufToSet = 2;
				break;

			case BlurType.BT_3Pass:
				bufToSet = 3;
				break;

			case BlurType.BT_5Pass:
				bufToSet = 5;
				break;
			}
			return bufToSet;
		}



		/// <summary>
		/// The aspect flag and base size are set first, because every buffer size below is derived
		/// from them.
		/// </summary>
		public void CreateResources(SleekRenderSettings settings, Camera camera){
			_preserveAspectRatio = settings.preserveAspectRatio;
			CalculateHeightAndWidth (settings, camera);

			_blurType = settings.blurBufferType;
			switch (_blurType){
			case RenderTextureFactory.BlurType.BT_Cheap:
				//Down sampled only.  Ideal
				_RTBuf = new RenderTexture [2];
				_RTBuf [0] = HelperExtensions.CreateTransientRenderTexture ("Blur 0", _baseTextureWidth/2,  _baseTextureHeight/2);
				_RTBuf [1] = HelperExtensions.CreateTransientRenderTexture("Blur 1", _baseTextureWidth/2,  _baseTextureHeight/2);
				break;

			case RenderTextureFactory.BlurType.BT_3Pass:
				//Pull quarter size to full size
				_RTBuf = new RenderTexture[3];
				_RTBuf [0] = HelperExtensions.CreateTransientRenderTexture ("Blur 0", _baseTextureWidth,  _baseTextureHeight);
				_RTBuf [1] = HelperExtensions.CreateTransientRenderTexture ("Blur 1", _baseTextureWidth/2,  _baseTextureHeight/2);
				_RTBuf [2] = HelperExtensions.CreateTransientRenderTexture ("Blur 2", _baseTextureWidth,  _baseTextureHeight);
				break;

			// With a base of 228x128 the chain is 228x128, 114x64, 57x32, 114x64, 228x128. Integer
			// division truncates odd sizes.
			case RenderTextureFactory.BlurType.BT_5Pass:
				//Pull quarter size down to eigth size and back up again
				_RTBuf = new RenderTexture[5];
				_RTBuf [0] = HelperExtensions.CreateTransientRenderTexture ("Blur 0", _baseTextureWidth,  _baseTextureHeight);
				_RTBuf [1] = HelperExtensions.CreateTransientRenderTexture ("Blur 1", _baseTextureWidth/2,  _baseTextureHeight/2);
				_RTBuf [2] = HelperExtensions.CreateTransientRenderTexture ("Blur 2", _baseTextureWidth/4,  _baseTextureHeight/4);
				_RTBuf [3] = HelperExtensions.CreateTransientRenderTexture ("Blur 4", _baseTextureWidth/2,  _baseTextureHeight/2);
				_RTBuf [4] = HelperExtensions.CreateTransientRenderTexture ("Blur 5", _baseTextureWidth,  _baseTextureHeight);
				break;
			}


			_brightpassBlurMaterial = HelperExtensions.CreateMaterialFromShader ("Sleek Render/Post Process/Brightpass Dualfilter Blur");
			_downsampleBlurMaterial = HelperExtensions.CreateMaterialFromShader ("Sleek Render/Post Process/Downsample Dualfilter Blur");
			_dofMaterial = HelperExtensions.CreateMaterialFromShader ("Sleek Render/Post Process/Depth Of Field");

		}




		void CalculateHeightAndWidth (SleekRenderSettings settings, Camera camera){
			//Height is simple
			_baseTextureHeight = settings.bloomTextureHeight;

			//Calculate width dependent upon settings
			if (settings.preserveAspectRatio == true) {
				// For example, a height of 128 at a 16:9 aspect gives 227.56, which rounds to 228.
				_baseTextureWidth = Mathf.RoundToInt (_baseTextureHeight * camera.aspect);
			} else {
				_baseTextureWidth = settings.bloomTextureWidth;
			}
		}


		/// <summary>
		/// Each buffer is destroyed and the array is cleared, so DOFRenderer.Apply cannot run again
		/// until CreateResources allocates a new set.
		/// </summary>
		public void ReleaseResources(){
			if (_RTBuf != null) {
				foreach (RenderTexture rt in _RTBuf) {
					rt.DestroyImmediateIfNotNull ();
				}
			}
			_RTBuf = null;
			_brightpassBlurMaterial.DestroyImmediateIfNotNull ();
			_downsampleBlurMaterial.DestroyImmediateIfNotNull ();
			_dofMaterial.DestroyImmediateIfNotNull ();
		}



	}
}
