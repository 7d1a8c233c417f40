/*
 * Computes a circle-of-confusion map, blurs the source image through the chain of buffers owned by
 * a RenderTextureFactory, and hands the focus distance, the lens coefficient, the max CoC, the
 * blurred image and the CoC map to an uber material that composites depth of field.
 * CreateResources must run before Apply, and the factory's own CreateResources must already have
 * filled its buffer array, because Apply writes into m_rtCoC and the factory buffers without
 * allocating them. disable turns the effect off again by clearing the same keyword that Apply
 * enables.
 */
using UnityEngine;

namespace SleekRender{
	public class DOFRenderer {


		/// <summary>
		/// Shader property IDs are looked up once here and reused by every Set call in Apply.
		/// </summary>
		private static class Uniforms
		{
			internal static readonly int _DepthOfFieldTex       = Shader.PropertyToID("_DepthOfFieldTex");
			internal static readonly int _DepthOfFieldCoCTex    = Shader.PropertyToID("_DepthOfFieldCoCTex");
			internal static readonly int _Distance              = Shader.PropertyToID("_Distance");
			internal static readonly int _LensCoeff             = Shader.PropertyToID("_LensCoeff");
			internal static readonly int _MaxCoC                = Shader.PropertyToID("_MaxCoC");
			internal static readonly int _RcpMaxCoC             = Shader.PropertyToID("_RcpMaxCoC");
			internal static readonly int _RcpAspect             = Shader.PropertyToID("_RcpAspect");
			internal static readonly int _MainTex               = Shader.PropertyToID("_MainTex");
			internal static readonly int _CoCTex                = Shader.PropertyToID("_CoCTex");
			internal static readonly int _TaaParams             = Shader.PropertyToID("_TaaParams");
			internal static readonly int _DepthOfFieldParams    = Shader.PropertyToID("_DepthOfFieldParams");
			internal static readonly int _TexelSize             = Shader.PropertyToID("_TexelSize");
		}

		const string k_ShaderString = "Sleek Render/Post Process/Depth Of Field";

		RenderTextureFactory        _rtFac;
		PassRenderer                _renderer;
		RenderTexture               m_CoCHistory;

		public Material             m_dofMaterial;
		public RenderTexture        m_rtCoC;



		const float k_FilmHeight = 0.024f;




		public DOFRenderer (PassRenderer passrenderer, RenderTextureFactory rtfac){
			_renderer = passrenderer;
			_rtFac = rtfac;

		}
		public DepthTextureMode GetCameraFlags()
		{
			return DepthTextureMode.Depth;
		}

		public void Release(RenderTexture rt)
		{
			if (rt == null)
				return;
			RenderTexture.ReleaseTemporary(rt);
		}


		/// <summary>
		/// With dofUseCameraFov off, the setting is divided by 1000 to bring it to the same scale
		/// as the FOV-derived value. Otherwise focal length is half the film height (0.012 =
		/// k_FilmHeight / 2) over tan of half the vertical FOV, so a 60° FOV gives 0.012 / tan 30°
		/// ≈ 0.0208.
		/// </summary>
		float CalculateFocalLength(SleekRenderSettings settings, Camera camera)
		{
			if (!settings.dofUseCameraFov)
				return settings.dofFocalLength / 1000f;

			float fov = camera.fieldOfView * Mathf.Deg2Rad;
			return 0.012f / Mathf.Tan(0.5f * fov);
		}

		/// <summary>
		/// Limits the CoC radius to 6 pixels, expressed as a fraction of screen height and never
		/// above 0.05. At 1080 rows this is 6/1080 ≈ 0.0056, and below 120 rows the 0.05 cap wins.
		/// </summary>
		float CalculateMaxCoCRadius(SleekRenderSettings settings, int screenHeight)
		{
			// Estimate the allowable maximum radius of CoC from the kernel
			float cocLimit = 6f;
			return Mathf.Min(0.05f, cocLimit / screenHeight);
		}

		bool CheckHistory(int width, int height)
		{
			return m_CoCHistory != null && m_CoCHistory.IsCreated() &&
				   m_CoCHistory.width == width && m_CoCHistory.height == height;
		}

		/// <summary>
		/// Prefers primary, then secondary, and falls back to ARGBHalf when the platform supports
		/// neither.
		/// </summary>
		RenderTextureFormat SelectFormat(RenderTextureFormat primary, RenderTextureFormat secondary)
		{
			if (SystemInfo.SupportsRenderTextureFormat(primary))
				return primary;
			else if (SystemInfo.SupportsRenderTextureFormat(secondary))
				return secondary;

			return RenderTextureFormat.ARGBHalf;
		}

		public void CreateResources(Camera camera){
			if (m_dofMaterial == null) {
				m_dofMaterial = HelperExtensions.CreateMaterialFromShader(k_ShaderString);

			}
			// A single-channel half or float target holds the CoC map, sized to the camera's
			// pixels rather than to the factory's blur base size.
			var format = SelectFormat(RenderTextureFormat.RHalf, RenderTextureFormat.RFloat);

			m_rtCoC = RenderTexture.GetTemporary(
				camera.pixelWidth,
				camera.pixelHeight,
				0,
				format,
				RenderTextureReadWrite.Linear);
		}
		public void Apply(SleekRenderSettings settings, Camera camera, RenderTexture source, Material uberMaterial, RenderTexture BlurTex)
		{

			if (m_dofMaterial == null) {
				m_dofMaterial = HelperExtensions.CreateMaterialFromShader(k_ShaderString);
			}
			// Material setup
			float focalLength = CalculateFocalLength(settings, camera);
			float focusDistance = Mathf.Max(settings.dofFocusDistance, focalLength); // Make sure the focal length is less than the actual distance to the object.
			float aspectRatio = (float)source.width / (float)source.height;
			// Lens coefficient is f² / (N · (d − f) · filmHeight · 2). For example f = 0.05, N =
			// 1.4 and d = 10 give 0.0025 / (1.4 · 9.95 · 0.048) ≈ 0.00374.
			float coeff = focalLength * focalLength / (settings.dofAperture * (focusDistance - focalLength) * k_FilmHeight * 2);

			float maxCoC = CalculateMaxCoCRadius(settings, source.height);

			var material = m_dofMaterial;
			material.SetFloat(Uniforms._Distance, focusDistance);
			material.SetFloat(Uniforms._LensCoeff, coeff);
			material.SetFloat(Uniforms._MaxCoC, maxCoC);
			material.SetFloat(Uniforms._RcpMaxCoC, 1f / maxCoC);
			material.SetFloat(Uniforms._RcpAspect, 1f / aspectRatio);

			// Calculate CoC map
			Graphics.Blit(null, m_rtCoC, material, 0);


			// The CoC texture is bound after the CoC blit and before the blur loop, because pass 8
			// of this same material runs next.
			material.SetTexture(Uniforms._CoCTex, m_rtCoC);


			// Blur the source image through the blur buffers.
			RenderTexture[] rtblurbuf = _rtFac._RTBuf;
			RenderTexture src = source;
			RenderTexture dst = rtblurbuf[0];
			// The count comes from the factory's blur type and matches the length of _RTBuf as
			// allocated by the factory's CreateResources.
			int numTextures = _rtFac.getBlurRTNum();

			// Each pass reads the previous pass's output. Pass 8 of the DOF material fills buffer
			// 0 from the source, and the remaining passes use the downsample blur material, so
			// after the loop dst is the last buffer, for example _RTBuf[1] for BT_Cheap.
			for (int i = 0; i < numTextures; ++i)
			{
				dst = rtblurbuf[i];
				if (i==0)
					Graphics.Blit(src, dst, material, 8);
				else
				{
					// Texel size is taken from buffer 0 on every iteration, not from the current
					// src or dst.
					_rtFac._downsampleBlurMaterial.SetVector(Uniforms._TexelSize, new Vector2(1.0f / rtblurbuf[0].width, 1.0f / rtblurbuf[0].height));
					_renderer.Blit(src, dst, _rtFac._downsampleBlurMaterial, 0);
				}
				src = dst;
			}


			// The uber material gets the same focus distance, coefficient and max CoC as the DOF
			// material, packed into one vector.
			uberMaterial.SetVector(Uniforms._DepthOfFieldParams, new Vector3(focusDistance, coeff, maxCoC));
			uberMaterial.SetTexture(Uniforms._DepthOfFieldTex, dst);
			uberMaterial.SetTexture(Uniforms._DepthOfFieldCoCTex, m_rtCoC);
			uberMaterial.EnableKeyword(("DEPTH_OF_FIELD"));
		}

		public void disable (Material uberMaterial)
		{
			uberMaterial.DisableKeyword(("DEPTH_OF_FIELD"));
		}

		/// <summary>
		/// Returns the history texture to the temporary pool and nulls the field, so a second call
		/// does nothing.
		/// </summary>
		public void OnDisable()
		{
			if (m_CoCHistory != null)
				RenderTexture.ReleaseTemporary(m_CoCHistory);

			m_CoCHistory = null;
		}

		/// <summary>
		/// Destroys only the CoC target. The material and the factory's buffers are left untouched.
		/// </summary>
		public void ReleaseResources(){
			if (m_rtCoC != null) {
				m_rtCoC.DestroyImmediateIfNotNull ();
			}

		}
	}
}
