/*
 * Base for camera image effects. Each enabled subclass on a camera's GameObject joins one shared
 * ScreenRenderer, and the component flagged as owner drives that renderer's Update, OnPreCull and
 * final render. OnEnable checks platform support, builds the material through CheckResources and
 * runs Initialize. It then attaches to a sibling's renderer or creates one. OnDisable detaches,
 * hands ownership on and calls CleanUp. Every Unity callback here returns at once when IsActivated
 * is false, so on unsupported devices the components do nothing.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace Norribex
{
	[RequireComponent(typeof(Camera)), System.Serializable]
	public abstract class ScreenEffect : MonoBehaviour
	{
										[SerializeField, HideInInspector]
		Shader							_shader;
		/// <summary>
		/// Created from _shader by CheckResources with HideAndDontSave, and destroyed by CleanUp or
		/// when its shader no longer matches.
		/// </summary>
		protected Material				material;

		[SerializeField]
		int								_overwrite_culling_mask;
		[SerializeField]
		int								_hollow_culling_mask;
		[FloatSliderAttribute(-90, 90, 0F)]
		public float					FovOffset			= 0f;
		public float					DepthMinValue		= 0f;
		public float					DepthMaxValue		= 0f;

		public abstract string			ShaderName			{ get; }
		
		/// <summary>
		/// Cached device check shared by all effects: 0 means not yet checked, 1 supported, -1
		/// unsupported. Once set, it is never recomputed.
		/// </summary>
		static	int						_is_activated_flag	= 0;
		public static bool				IsActivated
		{
			get
			{
				if (_is_activated_flag == 0)
				{
					///Check the platform supported check
					if (SystemInfo.graphicsDeviceType == UnityEngine.Rendering.GraphicsDeviceType.Metal)
					{
						_is_activated_flag	= 1;
					}
					else if (SystemInfo.graphicsDeviceType == UnityEngine.Rendering.GraphicsDeviceType.OpenGLES3 && SystemInfo.graphicsShaderLevel >= 30)
					{
						// OpenGL ES 3 devices also need at least 2 processors, 1024 MB of graphics
						// memory, a 1000 MHz processor and 2048 MB of system memory. Every other
						// graphics API is reported unsupported.
						if (SystemInfo.processorCount >= 2 && SystemInfo.graphicsMemorySize >= 1024 && SystemInfo.processorFrequency >= 1000 && SystemInfo.systemMemorySize >= 2048)
						{
							_is_activated_flag	= 1;
						}
						else
						{
							_is_activated_flag	= -1;
						}
					}
					else
					{
						_is_activated_flag	= -1;
					}
				}
				return _is_activated_flag > 0;
			}
		}

        protected ScreenRenderer		effect_renderer;
		/// <summary>
		/// Set on the component that created the shared renderer or inherited it in OnDisable. Only
		/// components with it set forward Update, OnPreCull and OnGUI.
		/// </summary>
		bool							_is_renderer_owner;

		protected Camera				source_camera		= null;

		/// <summary>
		/// Setting either mask makes the shared renderer re-evaluate its components, but only while
		/// this effect is enabled and attached.
		/// </summary>
		public int						OverwriteCullingMask
		{
			get
			{
				return _overwrite_culling_mask;
			}
			set
			{
				_overwrite_culling_mask	= value;
				if (enabled && effect_renderer != null)
				{
					effect_renderer.UpdateActiveComponents(null);
				}
			}
		}
		public int						HollowCullingMask
		{
			get
			{
				return _hollow_culling_mask;
			}
			set
			{
				_hollow_culling_mask	= value;
				if (enabled && effect_renderer != null)
				{
					effect_renderer.UpdateActiveComponents(null);
				}
			}
		}

		/// <summary>
		/// Returns the first enabled ScreenEffect in component order, or null for a destroyed or
		/// inactive GameObject. Disabled components that still hold the renderer are detached
		/// through OnDisable on the way.
		/// </summary>
		public static ScreenEffect	GetFirstActiveComponent([NotNull] Camera source_camera)
		{
			var				camera_object	= source_camera.gameObject;
			
			// destroyed this gameobject
            if (!camera_object)
				return null;
			
			if (!camera_object.activeInHierarchy)
				return null;

            var             self_components  = camera_object.GetComponents<ScreenEffect>();
            foreach (var each_component in self_components)
			{
                if (!each_component.enabled)
                {
                    if (each_component.effect_renderer != null)
                    {
                        each_component.OnDisable();
                    }
                    continue;
                }
				return each_component;
			}
			return null;
		}

		// for disabled script disabled soon.
		public static void				UpdateActiveComponents([NotNull] Camera camera)
		{
			var		effect	= GetFirstActiveComponent(camera);
			if (effect == null || effect.effect_renderer == null)
				return ;
    		effect.effect_renderer.UpdateActiveComponents(null);
		}

		protected void	Awake()
		{
			if (!IsActivated)
				return;
			// Logs only in play mode; a missing shader still makes CheckResources fail during
			// OnEnable.
			if (_shader == null && ShaderName != null && Application.isPlaying)
			{
				Develop.LogError("Missing shader in " + this + ". Shader must be set in editor-time. Entity=" + EntityUtil.GetAllPath(gameObject));
			}
		}
		
		protected void	OnEnable()
		{
			if (!IsActivated)
				return;
			if (!SystemInfo.supportsImageEffects || !SystemInfo.supportsRenderTextures)
			{
				Develop.LogError("System doesn't support image effect or render texture : " + gameObject.name);
				enabled	= false;
				return;
			}
			if (!SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32))
			{
				Develop.LogError("Screen effect : RenderTextureFormat.ARGB32 is not supported on this platform!");
				enabled	= false;
				return;
			}
			if (!CheckResources())
			{
				Develop.LogError("Screen Failed to check resources : " + gameObject.name);
				enabled	= false;
				return;
			}
			if (!Initialize())
			{
				Develop.LogError("Failed to initialize screen component! Disable flag!!! : " + gameObject.name);
				enabled	= false;
				return;
			}
			// A renderer already held is released first, so the component rejoins from a clean
			// state.
			if (effect_renderer != null)
			{
				OnDisable();
			}
			source_camera	= GetComponent<Camera>();
			if (source_camera == null)
			{
				Develop.LogError("Screen component requires a camera. Please check the object!!! : " + gameObject.name);
				enabled	= false;
				return;
			}
			
			// Reuses the renderer of the first sibling effect already attached. Only when none has
			// one does this component create it and become owner.
			var				self_component	= gameObject.GetComponents<ScreenEffect>();
			foreach (var each_effect in self_component)
			{
				var	shared_renderer	= each_effect.effect_renderer;
				if (shared_renderer != null)
				{
					effect_renderer	= shared_renderer;
					break ;
				}
			}
			if (effect_renderer == null)
			{
				effect_renderer		= new ScreenRenderer(source_camera);
				_is_renderer_owner	= true;
			}
			// Called with null here, whereas OnDisable passes the leaving component.
			effect_renderer.UpdateActiveComponents(null);
		}
		
		protected void	OnDisable()
		{
			if (!IsActivated)
				return;
			var				shared_renderer	= effect_renderer;
			if (shared_renderer == null)
				return ;    // already disabled
			effect_renderer		= null;
			shared_renderer.UpdateActiveComponents(this);   // Set this field null first and call update this component.. because this component will be destroyed
			
			// Ownership passes to the renderer's LastEffect, or else to the first sibling still
			// attached, so per-frame calls keep running for the remaining effects.
			if (_is_renderer_owner)
			{
				_is_renderer_owner	= false;
				var				new_owner	= shared_renderer.LastEffect;
				if (new_owner)
				{
					new_owner._is_renderer_owner	= true;
				}
				else
				{
					var				self_component	= gameObject.GetComponents<ScreenEffect>();
					foreach (var each_effect in self_component)
					{
						if (each_effect.effect_renderer != null)
						{
							each_effect._is_renderer_owner	= true;
							break ;
						}
					}
				}
			}
			// CleanUp runs only after the renderer has been told this component is leaving.
			CleanUp();
			source_camera	= null;
		}

		protected void	Update()
		{
			if (!IsActivated)
				return;
			if (_is_renderer_owner)
				effect_renderer.Update();
		}
		
		protected void	OnPreCull()
		{
			if (!IsActivated)
				return;
			if (_is_renderer_owner)
				effect_renderer.OnPreCull();
    	}
		
		// 반드시 OnPreCull을 지난 매 프레임마다 호출되는 콜백 함수.
		protected void	OnGUI()
		{
			if (!IsActivated)
				return;
			// Only the owner triggers FinalRender, keeping the other effects from repeating it.
			if (_is_renderer_owner)
				ScreenRenderer.FinalRender(false);
		}
		
		public virtual bool		IsActive			{ get { return true; } }
        public virtual bool     NeedTargetTexture   { get { return true; } }
		public virtual void		ApplyCamera(Camera target_camera)
		{
		}
		public virtual void		RestoreCamera(Camera target_camera)
		{
		}
		/// <summary>
		/// With no shader, a null ShaderName marks an effect that needs no material, and the check
		/// succeeds; otherwise it fails. A material built for a different shader is destroyed and
		/// rebuilt. An unsupported shader fails before any material is made.
		/// </summary>
		public virtual bool		CheckResources()
		{
			if (!_shader)
			{
				if (material)
				{
					DestroyImmediate(material);
					material	= null;
				}
				if (ShaderName == null)
				{
					return true;
				}
				Develop.LogError("Missing shader in " + this + ". Shader must be set in editor-time. Entity=" + EntityUtil.GetAllPath(gameObject));
				return false;
			}
			if (material && material.shader != _shader)
			{
				DestroyImmediate(material);
				material	= null;
			}
			if (!_shader.isSupported)
			{
				Develop.LogError("Shader is not surpported in " + _shader.name);
				return false;
			}
			if (material)
				return true;
			
			material			= new Material(_shader);
			material.hideFlags	= HideFlags.HideAndDontSave;
			return true;
		}

		protected virtual bool	Initialize()
		{
			return true;
		}

		protected virtual void	CleanUp()
		{
			if (material)
			{
				DestroyImmediate(material);
				material	= null;
			}
		}
        
        public virtual bool     IsHDRtoLDR          { get { return false; } }
        public virtual bool     IsNeedDepthTexture()
		{
			return false;
		}
		public virtual bool		IsEffectAwaken			{ get { return true; } }
		/// <summary>
		/// The material used here exists only after CheckResources succeeds, which OnEnable
		/// requires before joining the renderer.
		/// </summary>
		public abstract void	DoScreenEffect(RenderTexture source_texture, RenderTexture destination_texture, Camera target_camera);
		public virtual bool		IsSelfDestination		{ get { return false; } }
	}
}
