/*
 * Runs a camera's ScreenEffect components as a chain of full-screen passes and draws groups of
 * layers between the passes. UpdateActiveComponents turns the components into an ordered node list
 * with per-node layer masks. Update decides whether the renderer uses the shared screen-sized
 * default buffers and joins the depth-ordered HDR chain. Each frame, OnPreCull marks the instance
 * as waiting, the static Camera.onPreCull handler makes it current and redirects its output, and
 * _PostRender, started by the next camera's pre-cull or by FinalRender, runs the effects over
 * ping-pong temporary textures. Static state is shared by all instances, so only one renderer can
 * wait at a time and nested renders form a parent stack.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace Norribex
{
	public class ScreenRenderer
	{
		protected readonly Camera target_camera;

		/// <summary>
		/// Count of used slots in _active_effects; the array can be longer than this.
		/// </summary>
		private int _active_effect_count;
		private EffectNode[] _active_effects;
		/// <summary>
		/// Hollow layers of the first collected node, drawn after every effect has run, so no
		/// effect touches them.
		/// </summary>
		private int _last_none_culling_mask;
		/// <summary>
		/// Camera mask seen at the last collection; Update recollects when the camera's mask no
		/// longer matches.
		/// </summary>
		private int _camera_culling_mask;
		/// <summary>
		/// Slot of the first collected node whose effect is IsHDRtoLDR, or -1 when there is none.
		/// </summary>
		private int _hdr_to_ldr_index;

		private bool _is_hdr_saved;
		private bool _is_default_renderer;
		private bool _is_awaken;
		/// <summary>
		/// Shared by all default renderers; the two textures are allocated in _DefaultPreRender and
		/// released in FinalRender.
		/// </summary>
		private static int _default_renderer_count;
		private static RenderTexture _default_color_texture;
		private static RenderTexture _default_depth_texture;
		/// <summary>
		/// Head of the chain of default renderers that have an HDR-to-LDR effect; the head is kept
		/// as the one with the largest camera depth.
		/// </summary>
		private static ScreenRenderer _default_hdr_last_renderer;
		private ScreenRenderer _default_hdr_prev_renderer;
		private ScreenRenderer _default_hdr_next_renderer;

		private const RenderTextureFormat _DEFAULT_LDR_FORMAT = RenderTextureFormat.Default;
		private const RenderTextureFormat _DEFAULT_HDR_FORMAT = RenderTextureFormat.RGB111110Float;

		/// <summary>
		/// Set while _PostRender renders with extra cameras, so the camera callbacks and other
		/// post-render calls return early instead of re-entering.
		/// </summary>
		private static bool _is_post_processing;
		/// <summary>
		/// Set by OnPreCull and taken over by _DefaultPreRender, which then makes it
		/// _current_renderer.
		/// </summary>
		private static ScreenRenderer _waiting_renderer;
		private static ScreenRenderer _current_renderer;

		/// <summary>
		/// The renderer still rendering when this one started; it becomes current again when this
		/// one post-renders, so nested renders unwind as a stack.
		/// </summary>
		private ScreenRenderer _parent_renderer;
		private bool _is_rendering;

		/// <summary>
		/// Saved in OnPreCull and put back on the camera at the end of _PostRender.
		/// </summary>
		private int _original_culling_mask;
		private float _original_fov;
		private bool _is_original_projection_dirty;
		private RenderTexture _original_render_texture;

		/// <summary>
		/// Set when the camera renders into a non-HDR texture but needs an HDR-to-LDR pass; the
		/// scene is then drawn into this HDR temporary.
		/// </summary>
		private RenderTexture _custom_hdr_texture;
		private int _custom_hdr_cullingmask;
		private CameraClearFlags _custom_hdr_clear;

		private int _grab_layer_mask;
		/// <summary>
		/// Per-layer reference counts for EnableGrab and DisableGrab; entry n controls bit n + 1 of
		/// _global_grab_layer_mask.
		/// </summary>
		private static readonly int[] _global_grab_layer_counts = new int[31];
		private static int _global_grab_layer_mask;
		/// <summary>
		/// Shared disabled camera, created on first use by _GetScreenCamera when copy_camera is
		/// true.
		/// </summary>
		private static Camera _manual_camera;

		public ScreenRenderer(Camera target_camera)
		{
			this.target_camera = target_camera;
		}

		/// <summary>
		/// Global switch checked by OnPreCull, _DefaultPreRender and _PostRender; when false they
		/// return without changing any camera.
		/// </summary>
		public static void Activate(bool is_active)
		{
			_is_activate = is_active;
		}
		private static bool _is_activate = true;

		public Camera SourceCamera
		{
			get { return target_camera; }
		}

		/// <summary>
		/// Empties the effect list and leaves the default and HDR chains.
		/// </summary>
		public void CleanUp()
		{
			_active_effect_count = 0;
			_active_effects = null;
			_RemoveFromDefaultChain();
		}

		/// <summary>
		/// Collection walks components from last to first, so slot 0 holds the last active
		/// component on the GameObject.
		/// </summary>
		public ScreenEffect LastEffect
		{
			get
			{
				if (_active_effect_count <= 0)
				{
					return null;
				}

				return _active_effects[0].Effect;
			}
		}
		#region Active Logic

		/// <summary>
		/// Last seen value of ScreenEffect.IsActivated; it is static, so the two camera callbacks
		/// are added or removed once for all instances.
		/// </summary>
		private static bool _is_activated_flag;
		/// <summary>
		/// Rebuilds the node list and, with it, which layers each effect sees. Walking from the
		/// last component to the first, each effect claims camera layers not yet claimed: its
		/// overwrite layers are drawn just before it runs, and its hollow layers are drawn right
		/// after it. Example: with camera layers A, B and C and components [E1, E2], where E2
		/// overwrites A and hollows B, the camera draws C, E1 runs, A is drawn, E2 runs, and B is
		/// drawn last.
		/// </summary>
		public void UpdateActiveComponents(ScreenEffect removed_effect = null)
		{
			if (_is_activated_flag != ScreenEffect.IsActivated)
			{
				_is_activated_flag = ScreenEffect.IsActivated;
				if (_is_activated_flag)
				{
					Camera.onPreCull += _DefaultPreRender;
					Camera.onPostRender += _DefaultPostRender;
				}
				else
				{
					Camera.onPreCull -= _DefaultPreRender;
					Camera.onPostRender -= _DefaultPostRender;
				}
			}

			_active_effect_count = 0;
			_last_none_culling_mask = 0;

			var source_camera = SourceCamera;
			if (!source_camera)
			{
				_active_effects = null;
				CleanUp();
				return;
			}

			var next_components = source_camera.GetComponents<ScreenEffect>();
			_camera_culling_mask = target_camera.cullingMask;
			_grab_layer_mask = _global_grab_layer_mask;
			var original_mask = 0;
			_hdr_to_ldr_index = -1;

			// Slot 0 ends up holding the last component, and the final slot holds the first, which
			// runs first.
			for (var i = next_components.Length - 1; i >= 0; i--)
			{
				var next_effect = next_components[i];
				if (!next_effect || next_effect == removed_effect || !next_effect.enabled || !next_effect.IsActive)
				{
					continue;
				}

				// Excluding original_mask means each layer belongs to at most one effect, namely
				// the later component that claimed it first.
				var overwrite_mask = next_effect.OverwriteCullingMask & _camera_culling_mask & ~original_mask;
				var hollow_mask = next_effect.HollowCullingMask & _camera_culling_mask & ~original_mask & ~next_effect.OverwriteCullingMask;

				var grab_effect = next_effect as ScreenGrab;
				// A grab effect is kept only when its claimed layers or hollow layers include a
				// layer enabled through EnableGrab.
				if (grab_effect != null && ((original_mask | hollow_mask) & _global_grab_layer_mask) == 0)
				{
					continue;
				}

				original_mask |= overwrite_mask | hollow_mask;
				if (_active_effect_count == 0)
				{
					// Components 0 to i can add at most one node each, so i + 1 slots are enough;
					// a long enough existing array is reused.
					var needed_array_length = i + 1;
					if (_active_effects == null || _active_effects.Length < needed_array_length)
					{
						_active_effects = new EffectNode[needed_array_length];
					}
				}

				if (hollow_mask != 0)
				{
					// Hollow layers attach to the previously collected node, so they are drawn
					// right after this effect; for the first node there is no such node, and they
					// wait until every effect is done.
					if (_active_effect_count == 0)
					{
						_last_none_culling_mask = hollow_mask;
					}
					else
					{
						_active_effects[_active_effect_count - 1].CullingMask |= hollow_mask;
					}
				}

				if (_hdr_to_ldr_index < 0 && next_effect.IsHDRtoLDR)
				{
					_hdr_to_ldr_index = _active_effect_count;
				}
				_active_effects[_active_effect_count].Effect = next_effect;
				_active_effects[_active_effect_count].CullingMask = overwrite_mask;
				_active_effect_count++;
			}

			if (_active_effect_count == 0)
			{
				_active_effects = null;
				CleanUp();
				return;
			}

			// All layers nobody claimed go to the first-running node and are drawn by the camera
			// itself before any effect.
			_active_effects[_active_effect_count - 1].CullingMask |= _camera_culling_mask & ~original_mask;
		}

		/// <summary>
		/// Call after UpdateActiveComponents. It recollects when the camera mask or the grab mask
		/// has changed, then leaves both chains when no effect is awake. It also leaves them when
		/// the camera has its own target texture. Otherwise it registers as a default renderer, and
		/// it joins or leaves the HDR chain depending on _hdr_to_ldr_index.
		/// </summary>
		public void Update()
		{
			if (_camera_culling_mask != target_camera.cullingMask || _grab_layer_mask != _global_grab_layer_mask)
			{
				UpdateActiveComponents();
			}

			var is_effect_awaken = false;
			for (var i = _active_effect_count - 1; i >= 0; i--)
			{
				if (_active_effects[i].Effect.IsEffectAwaken)
				{
					is_effect_awaken = true;
					break;
				}
			}
			if (!is_effect_awaken)
			{
				if (_is_awaken)
				{
					_is_awaken = false;
					_RemoveFromDefaultChain();
				}
				return;
			}

			_is_awaken = true;
			if (target_camera.targetTexture)
			{
				_RemoveFromDefaultChain();
				return;
			}

			if (!_is_default_renderer)
			{
				_is_default_renderer = true;
				_default_renderer_count++;
			}

			if (_hdr_to_ldr_index < 0)
			{
				_RemoveFromDefaultHDRChain();
			}
			else if (!_is_hdr_saved)
			{
				_is_hdr_saved = true;
				var last_renderer = _default_hdr_last_renderer;
				// A renderer with depth at least the head's becomes the new head; otherwise it is
				// linked right after the head, so only the head is sure to have the largest depth.
				if (last_renderer == null)
				{
					_default_hdr_last_renderer = this;
				}
				else if (target_camera.depth >= last_renderer.target_camera.depth)
				{
					_default_hdr_next_renderer = last_renderer;
					last_renderer._default_hdr_prev_renderer = this;
					_default_hdr_last_renderer = this;
				}
				else
				{
					_default_hdr_prev_renderer = last_renderer;
					_default_hdr_next_renderer = last_renderer._default_hdr_next_renderer;
					last_renderer._default_hdr_next_renderer = this;
					if (_default_hdr_next_renderer != null)
					{
						_default_hdr_next_renderer._default_hdr_prev_renderer = this;
					}
				}
			}
		}

		private void _RemoveFromDefaultChain()
		{
			if (!_is_default_renderer)
			{
				return;
			}
			_is_default_renderer = false;
			_default_renderer_count--;
			_RemoveFromDefaultHDRChain();
		}

		/// <summary>
		/// Unlinks this renderer. When it was the head, the rest of the chain is scanned for the
		/// largest depth, with ties going to the later node because of &gt;=, and that node is
		/// moved to the front.
		/// </summary>
		private void _RemoveFromDefaultHDRChain()
		{
			if (!_is_hdr_saved)
			{ // already removed
				return;
			}
			_is_hdr_saved = false;

			var next = _default_hdr_next_renderer;
			if (next != null)
			{
				next._default_hdr_prev_renderer = _default_hdr_prev_renderer;
				_default_hdr_next_renderer = null;
			}

			if (_default_hdr_prev_renderer != null)
			{
				_default_hdr_prev_renderer._default_hdr_next_renderer = next;
				_default_hdr_prev_renderer = null;
			}
			else
			{
				_default_hdr_last_renderer = next;
				if (_default_hdr_last_renderer != null)
				{
					// In most cases, this loop won't have a lot of iterations, 
					// because this branch happens only if the first renderer is removing which has large depth.
					var last_depth = _default_hdr_last_renderer.target_camera.depth;
					var cursor = _default_hdr_last_renderer;
					var first = _default_hdr_last_renderer;
					while ((next = cursor._default_hdr_next_renderer) != null)
					{
						cursor = next;
						var next_depth = next.target_camera.depth;
						if (next_depth >= last_depth)
						{
							last_depth = next_depth;
							_default_hdr_last_renderer = next;
						}
					}
					// Relink the chosen node at the front, ahead of the old first node.
					var new_head = _default_hdr_last_renderer;
					var head_prev = new_head._default_hdr_prev_renderer;
					if (head_prev != null)
					{
						head_prev._default_hdr_next_renderer = new_head._default_hdr_next_renderer;
						if (new_head._default_hdr_next_renderer != null)
						{
							new_head._default_hdr_next_renderer._default_hdr_prev_renderer = head_prev;
						}
						new_head._default_hdr_prev_renderer = null;
						new_head._default_hdr_next_renderer = first;
						first._default_hdr_prev_renderer = new_head;
					}
				}
			}
		}
		#endregion

		#region Render Logic
		/// <summary>
		/// Arms this renderer for the camera's next render. It saves the mask and field of view,
		/// narrows the culling mask to the first-running node, applies that effect's projection,
		/// and lets every effect adjust the camera.
		/// </summary>
		public void OnPreCull()
		{
			if (!_is_activate)
			{
				return;
			}

			if (_is_post_processing || _active_effects == null)
			{
				return;
			}
			if (_waiting_renderer != null)
			{
				return;
			}
			_waiting_renderer = this;

			if (_active_effect_count > 0)
			{
				_original_culling_mask = target_camera.cullingMask;
				_original_fov = target_camera.fieldOfView;
				var first_effect = _active_effects[_active_effect_count - 1];
				// Without an awake effect only the projection is changed; masks and ApplyCamera
				// are left alone.
				if (!_is_awaken)
				{
					_ApplyCameraProjection(target_camera, first_effect.Effect);
				}
				else
				{
					target_camera.cullingMask = first_effect.CullingMask;
					_ApplyCameraProjection(target_camera, first_effect.Effect);
					for (var i = _active_effect_count - 1; i >= 0; i--)
					{
						_active_effects[i].Effect.ApplyCamera(target_camera);
					}
				}
			}

			// The camera's own pass then draws nothing; _PostRender draws the scene again into the
			// HDR temporary with the saved mask and clear flags.
			if (_hdr_to_ldr_index >= 0 && target_camera.targetTexture && !_IsHDR(target_camera.targetTexture))
			{
				_custom_hdr_cullingmask = target_camera.cullingMask;
				_custom_hdr_clear = target_camera.clearFlags;
				target_camera.cullingMask = 0;
				target_camera.clearFlags = CameraClearFlags.Nothing;
			}
		}

		/// <summary>
		/// Runs before every camera's cull. It ends any previous renderer that has finished,
		/// records nesting, and promotes the waiting renderer. Then it points the camera at the
		/// right buffers.
		/// </summary>
		private static void _DefaultPreRender([NotNull] Camera camera)
		{
			if (_is_post_processing)
			{
				return;
			}

			if (!_is_activate)
			{
				return;
			}

			if (_current_renderer != null)
			{
				// A camera started while the current one is still rendering, so the new renderer
				// nests under it.
				if (_current_renderer._is_rendering)
				{
					if (_waiting_renderer != null)
					{
						_waiting_renderer._parent_renderer = _current_renderer;
					}
				}
				else
				{
					// The previous renderer finished without a final blit; its chain runs now,
					// before this camera draws.
					_current_renderer._PostRender(false, _current_renderer._original_render_texture != null);
				}
			}

			var waiting_renderer = _waiting_renderer;
			if (waiting_renderer != null)
			{
				_waiting_renderer = null;
				waiting_renderer._is_rendering = true;
				_current_renderer = waiting_renderer;
			}

			var original_texture = camera.targetTexture;
			// Cameras with their own texture never use the shared buffers; only an armed renderer
			// records the texture and possibly an HDR temporary of the same size.
			if (original_texture != null)
			{
				if (waiting_renderer == null)
				{
					return;
				}
				waiting_renderer._original_render_texture = original_texture;
				if (waiting_renderer._hdr_to_ldr_index >= 0 && !_IsHDR(original_texture))
				{
					waiting_renderer._custom_hdr_texture = _GetTemporaryRT(_DEFAULT_HDR_FORMAT,
						original_texture.width, original_texture.height, false);
				}
				return;
			}

			if (_default_renderer_count == 0)
			{
				return;
			}

			// Created once per frame at screen size, in HDR format whenever the HDR chain is not
			// empty, and shared by every default camera that draws after this.
			if (_default_color_texture == null)
			{
				_default_color_texture = _GetTemporaryRT(_default_hdr_last_renderer != null ?
					_DEFAULT_HDR_FORMAT : _DEFAULT_LDR_FORMAT, Screen.width, Screen.height, false);
				_default_depth_texture = _GetTemporaryRT(RenderTextureFormat.Depth,
					Screen.width, Screen.height, true);
			}
			camera.SetTargetBuffers(_default_color_texture.colorBuffer, _default_depth_texture.depthBuffer);
		}

		/// <summary>
		/// Clears _is_rendering when the current renderer's camera finishes, so the next pre-cull
		/// or FinalRender can post-render it.
		/// </summary>
		private static void _DefaultPostRender([NotNull] Camera camera)
		{
			if (_is_post_processing)
			{
				return;
			}

			if (_current_renderer != null && _current_renderer.target_camera == camera)
			{
				_current_renderer._is_rendering = false;
			}

			if (camera.targetTexture == null)
			{
				camera.targetTexture = null;
			}
		}

		/// <summary>
		/// Ends the frame: it runs the pending renderer with a final blit, or copies the shared
		/// color buffer to the screen. It then releases the shared buffers. It does nothing while a
		/// camera is still rendering.
		/// </summary>
		public static void FinalRender(bool copy_camera)
		{
			if (_is_post_processing)
			{
				return;
			}

			if (_current_renderer != null)
			{
				if (_current_renderer._is_rendering)
				{
					return;
				}
				_current_renderer._PostRender(copy_camera, true);
			}
			else if (_default_color_texture != null)
			{
				GL.sRGBWrite = true;
				// A null destination makes Graphics.Blit write to the screen.
				Graphics.Blit(_default_color_texture, null);
				GL.sRGBWrite = false;
			}
			else
			{
				return;
			}
			if (_default_color_texture != null)
			{
				_ReleaseTemporaryRT(_default_color_texture);
				_default_color_texture = null;
			}
			if (_default_depth_texture != null)
			{
				_ReleaseTemporaryRT(_default_depth_texture);
				_default_depth_texture = null;
			}
		}

		/// <summary>
		/// Runs this renderer's effect chain on what its camera drew. Each effect reads
		/// source_texture and writes destination_texture. The two then swap, with the old source
		/// discarded for reuse, and layers owed to the next node are drawn onto the new source
		/// between effects. The last effect may write straight into the original target, where null
		/// means the screen.
		/// </summary>
		private void _PostRender(bool copy_camera, bool is_final_blit)
		{
			if (!_is_activate)
			{
				return;
			}

			if (_is_post_processing || _active_effects == null)
			{
				return;
			}

			// Pop the nesting stack before anything else renders.
			_current_renderer = _parent_renderer;
			_parent_renderer = null;

			Camera screen_camera = null;
			var original_texture = _original_render_texture;
			_original_render_texture = null;
			_is_post_processing = true;

			var custom_hdr_texture = _custom_hdr_texture;
			_custom_hdr_texture = null;
			if (custom_hdr_texture != null)
			{
				// Draw the scene into the HDR temporary, keeping the original texture's depth
				// buffer.
				screen_camera = _GetScreenCamera(copy_camera);
				screen_camera.SetTargetBuffers(custom_hdr_texture.colorBuffer, original_texture.depthBuffer);
				screen_camera.cullingMask = _custom_hdr_cullingmask;
				screen_camera.clearFlags = _custom_hdr_clear;
				screen_camera.Render();
			}

			var effect_index = _active_effect_count - 1;
			ScreenEffect current_effect = null;
			if (_is_awaken && effect_index >= 0)
			{
				current_effect = _active_effects[effect_index].Effect;
				if (!current_effect)
				{
					UpdateActiveComponents();
				}
			}

			// No awake effect, or the first one was destroyed: restore the camera and stop.
			if (!current_effect)
			{
				if (custom_hdr_texture != null)
				{
					_ReleaseTemporaryRT(custom_hdr_texture);
					target_camera.clearFlags = _custom_hdr_clear;
				}
				target_camera.targetTexture = original_texture;
				target_camera.cullingMask = _original_culling_mask;
				_RestoreCameraProjection(target_camera);
				_ClearScreenCamera();
				_is_post_processing = false;
				return;
			}

			// HDR last chain will force last renderer to write to default color buffer.
			var using_default_color_texture = original_texture == null;
			// A renderer on the shared buffer converts to LDR only if it is the chain head;
			// otherwise -1 disables the conversion.
			var change_format_index = !using_default_color_texture || this == _default_hdr_last_renderer ?
				_hdr_to_ldr_index : -1;

			// Writing the last effect straight into the original target is allowed only on the
			// final blit, and on the shared buffer only when no trailing hollow layers still have
			// to be drawn over the result.
			var can_use_original_texture = is_final_blit && (!using_default_color_texture || _last_none_culling_mask == 0);

			var original_clear = custom_hdr_texture != null ? _custom_hdr_clear : target_camera.clearFlags;
			var original_is_projection_dirty = _is_original_projection_dirty;
			var source_texture = using_default_color_texture ? _default_color_texture : (custom_hdr_texture ?? original_texture);
			RenderTexture destination_texture = null;
			var camera_to_restore_next = target_camera;
			while (true)
			{
				if (effect_index == 0 && can_use_original_texture && source_texture != original_texture)
				{
					if (destination_texture != null && destination_texture != original_texture)
					{
						_ReleaseTemporaryRT(destination_texture);
					}
					destination_texture = original_texture;
				}
				else if (current_effect.IsSelfDestination)
				{ // Self destination
					if (destination_texture != null && destination_texture != original_texture)
					{
						_ReleaseTemporaryRT(destination_texture);
					}
					destination_texture = source_texture;
				}
				else if (effect_index == change_format_index)
				{
					// Drop any HDR temporary and allocate an LDR one at the source size.
					if (destination_texture != null && destination_texture != original_texture)
					{
						_ReleaseTemporaryRT(destination_texture);
						destination_texture = null;
					}
					if (destination_texture == null)
					{
						destination_texture = _GetTemporaryRT(_DEFAULT_LDR_FORMAT, source_texture.width, source_texture.height, false);
					}
				}
				else
				{
					if (destination_texture == null)
					{
						// A temporary matching the source format; after the swap it keeps being
						// reused.
						destination_texture = _GetTemporaryRT(source_texture.format,
							source_texture.width, source_texture.height, false);
					}
				}

				GL.sRGBWrite = true;
				current_effect.DoScreenEffect(source_texture, destination_texture, camera_to_restore_next);
				GL.sRGBWrite = false;
				// After a format change, the old HDR source is released unless it is the original,
				// which is only discarded and reused. Later passes then run in LDR.
				if (destination_texture == source_texture)
				{
					destination_texture = null;
				}
				else if (effect_index == change_format_index)
				{
					if (source_texture != original_texture)
					{
						_ReleaseTemporaryRT(source_texture);
						source_texture = destination_texture;
						destination_texture = null;
					}
					else
					{
						source_texture.DiscardContents(true, false);
						var next_destination = source_texture;
						source_texture = destination_texture;
						destination_texture = next_destination;
					}
				}
				else
				{
					source_texture.DiscardContents(true, false);
					var next_destination = source_texture;
					source_texture = destination_texture;
					destination_texture = next_destination;
				}

				current_effect.RestoreCamera(camera_to_restore_next);
				if (--effect_index < 0)
				{
					if (destination_texture != null && destination_texture != original_texture)
					{
						_ReleaseTemporaryRT(destination_texture);
					}
					if (using_default_color_texture)
					{
						// The shared color buffer now names the final image, for FinalRender or
						// the blit below.
						_default_color_texture = source_texture; // for blit
					}
					break;
				}

				var next_node = _active_effects[effect_index];
				current_effect = next_node.Effect;
				// Draw this node's layers onto the current image before its effect runs, with
				// clear Nothing so the image is kept.
				if (next_node.CullingMask != 0)
				{
					if (screen_camera == null)
					{
						screen_camera = _GetScreenCamera(copy_camera);
						screen_camera.clearFlags = CameraClearFlags.Nothing;
						camera_to_restore_next = screen_camera;
					}
					screen_camera.cullingMask = next_node.CullingMask;
					_ApplyCameraProjection(screen_camera, next_node.Effect);
					screen_camera.SetTargetBuffers(source_texture.colorBuffer,
						using_default_color_texture ? _default_depth_texture.depthBuffer : original_texture.depthBuffer);
					screen_camera.Render();
				}

			}

			// Hollow layers of the last-running effect go on top of the finished image with the
			// unmodified projection.
			if (_last_none_culling_mask != 0)
			{
				if (screen_camera == null)
				{
					screen_camera = _GetScreenCamera(copy_camera);
					screen_camera.clearFlags = CameraClearFlags.Nothing;
				}
				_RestoreCameraProjection(screen_camera);
				screen_camera.cullingMask = _last_none_culling_mask;
				if (using_default_color_texture)
				{
					screen_camera.SetTargetBuffers(_default_color_texture.colorBuffer, _default_depth_texture.depthBuffer);
				}
				else
				{
					screen_camera.SetTargetBuffers(original_texture.colorBuffer, original_texture.depthBuffer);
				}
				screen_camera.Render();
				if (target_camera != screen_camera)
				{
					_is_original_projection_dirty = original_is_projection_dirty;
					_RestoreCameraProjection(target_camera);
				}
			}
			else
			{
				if (target_camera != screen_camera)
				{
					_is_original_projection_dirty = original_is_projection_dirty;
				}
				_RestoreCameraProjection(target_camera);
			}

			target_camera.cullingMask = _original_culling_mask;
			target_camera.clearFlags = original_clear;
			target_camera.targetTexture = original_texture;
			if (copy_camera)
			{
				_ClearScreenCamera();
			}
			// The result still sits in a temporary; copy it to the original target, or to the
			// screen when that target is null.
			if (is_final_blit && source_texture != original_texture)
			{
				GL.sRGBWrite = true;
				Graphics.Blit(source_texture, original_texture);
				GL.sRGBWrite = false;
				if (using_default_color_texture)
				{
					_default_color_texture = null;
				}
				_ReleaseTemporaryRT(source_texture);
			}
			_is_post_processing = false;
		}
		#endregion

		#region Grabbing
		/// <summary>
		/// Reference-counted: only the first enable of a layer sets its bit. For example,
		/// layer_index 3 sets bit 4 (value 16), and a second EnableGrab(3) only raises the count.
		/// </summary>
		public static void EnableGrab(int layer_index)
		{
			if (_global_grab_layer_counts[layer_index]++ != 0)
			{
				return;
			}
			layer_index++;
			_global_grab_layer_mask |= 1 << layer_index;
		}

		/// <summary>
		/// Clears the bit only when the count for that layer returns to zero.
		/// </summary>
		public static void DisableGrab(int layer_index)
		{
			if (--_global_grab_layer_counts[layer_index] != 0)
			{
				return;
			}
			layer_index++;
			_global_grab_layer_mask &= ~(1 << layer_index);
		}
		#endregion

		#region Helper

		/// <summary>
		/// Conditional("NONE") removes every call unless the NONE symbol is defined.
		/// </summary>
		[System.Diagnostics.Conditional("NONE")]
		private static void Log(object message)
		{
		}

		[System.Diagnostics.Conditional("NONE")]
		private static void LogF(string message, params object[] parameters)
		{
		}

		private static bool _IsHDR(RenderTexture render_texture)
		{
			var format = render_texture.format;
			return format == RenderTextureFormat.ARGBHalf
				|| format == RenderTextureFormat.DefaultHDR
				|| format == RenderTextureFormat.ARGBFloat
				|| format == RenderTextureFormat.RGB111110Float;
		}

		/// <summary>
		/// Depth is 24 bits or none, with one sample per pixel.
		/// </summary>
		private static RenderTexture _GetTemporaryRT(RenderTextureFormat format,
			int width, int height, bool use_depth)
		{
			var depth = use_depth ? 24 : 0;
			return RenderTexture.GetTemporary(width, height, depth, format, RenderTextureReadWrite.Default, 1);
		}

		private static void _ReleaseTemporaryRT(RenderTexture texture)
		{
			RenderTexture.ReleaseTemporary(texture);
		}

		/// <summary>
		/// Sets field of view from the effect's offset, clamped to 1 through 179, or restores the
		/// saved value. When the depth range differs from -1..1, m22 and m23 are rebuilt so the
		/// near plane maps to DepthMinValue and the far plane to DepthMaxValue in normalized depth.
		/// With -1 and 1 they reduce to -(f+n)/(f-n) and -2fn/(f-n).
		/// </summary>
		private void _ApplyCameraProjection([NotNull] Camera screen_camera,
			ScreenEffect screen_effect)
		{
			screen_camera.fieldOfView = screen_effect.FovOffset.IsNotZero() ?
				Mathf.Clamp(screen_camera.fieldOfView + screen_effect.FovOffset, 1f, 179f) : _original_fov;
			if (screen_effect.DepthMinValue.IsNotSame(-1f) || screen_effect.DepthMaxValue.IsNotSame(1f))
			{
				screen_camera.ResetProjectionMatrix();
				_is_original_projection_dirty = true;
				var matrix = screen_camera.projectionMatrix;
				var temp = 1f / (screen_camera.farClipPlane - screen_camera.nearClipPlane);
				var temp2 = (screen_camera.nearClipPlane * screen_effect.DepthMinValue
					- screen_camera.farClipPlane * screen_effect.DepthMaxValue);
				matrix.m22 = temp2 * temp;
				temp2 = (screen_camera.farClipPlane * screen_camera.nearClipPlane
					* (screen_effect.DepthMinValue - screen_effect.DepthMaxValue));
				matrix.m23 = temp2 * temp;
				screen_camera.projectionMatrix = matrix;
			}
			else if (_is_original_projection_dirty)
			{
				_is_original_projection_dirty = false;
				screen_camera.ResetProjectionMatrix();
			}
		}

		/// <summary>
		/// Puts back the saved field of view, and resets the matrix only if a custom one was
		/// applied.
		/// </summary>
		private void _RestoreCameraProjection([NotNull] Camera screen_camera)
		{
			screen_camera.fieldOfView = _original_fov;
			if (_is_original_projection_dirty)
			{
				_is_original_projection_dirty = false;
				screen_camera.ResetProjectionMatrix();
			}
		}

		/// <summary>
		/// Without copy_camera the target camera itself draws the extra passes; otherwise a shared,
		/// disabled camera copies its settings first.
		/// </summary>
		private Camera _GetScreenCamera(bool copy_camera)
		{
			if (!copy_camera)
			{
				return target_camera;
			}
			if (!_manual_camera)
			{
				_manual_camera = Main.MakeComponent<Camera>();
				_manual_camera.enabled = false;
				_manual_camera.allowMSAA = false;
				_manual_camera.allowHDR = false;
				_manual_camera.useOcclusionCulling = false;
			}
			_manual_camera.CopyFrom(target_camera);
			return _manual_camera;
		}

		private static void _ClearScreenCamera()
		{
			if (!_manual_camera)
			{
				return;
			}

			_manual_camera.targetTexture = null;
		}
		#endregion

		/// <summary>
		/// One effect and the layers drawn right before it runs.
		/// </summary>
		private struct EffectNode
		{
			public ScreenEffect Effect;
			public int CullingMask;
		}
	}
}
