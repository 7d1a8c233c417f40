/*
 * Static helpers for small Unity tasks: toggling objects and behaviours only when their state
 * changes, hiding images without a sprite, measuring text, counting characters, and switching fog
 * and a main-camera blur.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Framework
{
	/// <summary>
	/// Unity工具类
	/// </summary>
	public static class UnityUtility
	{
		/// <summary>
		/// 激活/关闭物体
		/// </summary>
		public static void SetActive([NotNull] GameObject go, bool is_active)
		{
			if (go.activeSelf != is_active)
			{
				go.SetActive(is_active);
			}
		}

		/// <summary>
		/// 设置Behaviour激活状态
		/// </summary>
		public static void SetBehaviorActive([NotNull] MonoBehaviour behaviour, bool is_active)
		{
			// The XOR is true only when the current and requested states differ.
			if (behaviour.enabled ^ is_active)
			{
				behaviour.enabled = is_active;
			}
		}

		/// <summary>
		/// 显示时有要显示的sprite就显示，没有的话就不要显示
		/// </summary>
		/// <param name="image"></param>
		public static void ProcessImage(Image image)
		{
			if (image == null) return;
			// Only alpha changes: 1 with a sprite and 0 without, keeping the tint.
			if (image.sprite != null)
			{
				_set_color = image.color;
				_set_color.a = 1.0f;
				image.color = _set_color;
			}
			else
			{
				_set_color = image.color;
				_set_color.a = 0.0f;
				image.color = _set_color;
			}
		}
		/// <summary>
		/// 获取Text字符串宽度，text的成员会影响尺寸
		/// </summary>
		public static float GetTextWidth(Text text, string str)
		{
			TextGenerationSettings text_genera_setts = text.GetGenerationSettings(Vector2.zero);
			// Zero extents leave the width unconstrained, and dividing by pixelsPerUnit converts
			// pixels to layout units.
			float size = text.cachedTextGeneratorForLayout.GetPreferredWidth(str, text_genera_setts) / text.pixelsPerUnit;
			return size;
		}
		
		/// <summary>
		/// 计算非中文字符的个数（中文范围 0x4E00 - 0x9FBB）
		/// </summary>
		public static int GetSpaceCount(string text)
		{
			int count = 0;
			foreach (var item in text)
			{
				// CJK ideographs in this range are not counted and every other character is, so
				// "ab" plus one ideograph gives 2.
				if ((item) >= 0x4E00 && item <= 0x9FBB)
				{
					continue;
				}
				count++;
			}
			return count;
		}
		
		//开启关闭雾效
		public static void ActiveFog(bool active)
		{
			RenderSettings.fog = active;
		}
		//管理场景模糊
		private static SceneBlur _SceneBlurInstance;
		public static void SceneBlur(bool active)
		{
			var camera_comp = Camera.main;
			if (camera_comp != null)
			{
				if (active)
				{
					// Adds the blur to the main camera only once. When Camera.main is null nothing
					// changes, not even a disable.
					if (_SceneBlurInstance == null)
					{
						_SceneBlurInstance = camera_comp.gameObject.AddComponent<SceneBlur>();
					}
				}
				else
				{
					if (_SceneBlurInstance != null)
					{
						UnityEngine.Object.Destroy(_SceneBlurInstance);
						_SceneBlurInstance = null;
					}
				}
			}
		}

		private static Color _set_color = Color.white;
	}
}
