/*
 * Singleton that holds the background canvas and camera created by UIManager.AutoInitialize, plus
 * switches for a screen blur and a fade component.
 */
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Framework
{
	//蒙版特效管理
	public class UIEffectManager
	{
		public readonly static UIEffectManager Instance = new UIEffectManager();  //单例模式

		public GameObject bgCanvas;  //UI 最顶层背景蒙版
		public GameObject bgCamera;
		private Image effBg;
		private Image preEffBg;

		[NotNull] private ScreenBlur _screen_blur;  //模糊效果，是一组件 	
		[NotNull] private ScreenFade _screen_fade;  //淡入淡去效果，是一个组件

		private UIEffectManager()
		{

		}

		//设置背景画布的渲染模式
		public void Init()
		{
			// Acts only once bgCanvas has been assigned, and then forces that canvas to render
			// through a camera.
			if (bgCanvas != null)
			{
				var can = bgCanvas.GetComponent<Canvas>();
				can.renderMode = RenderMode.ScreenSpaceCamera;
			}
		}

		//设置 UI黑色蒙版图层 显隐的唯一调用方法
		public void ShowEffBgImage(bool is_show)
		{
			_SetCameraActive(is_show);
		}
		public void OnChangeBgImage(Sprite sp, bool is_animation_chage)
		{
		}
		public void _SetCameraActive(bool is_active)
		{
		}

		public void OnOpenBlur(bool is_show)  //开启和关闭模糊
		{
			// Unity's object test also treats a destroyed component as absent, so a torn-down
			// effect is not toggled.
			if (_screen_blur)
			{
				UnityUtility.SetBehaviorActive(_screen_blur, is_show);
			}
		}
		public void OnCrossBlurIn()  //模糊渐入
		{
			if (_screen_blur != null)
			{
				_screen_blur.BlurIn();
			}
		}
		public void OnOpenFade(bool is_show = true)  //开启特效或者关闭
		{
			if (_screen_fade)
			{
				UnityUtility.SetBehaviorActive(_screen_fade, is_show);
			}
		}
	}
}
