/*
 * Drives GameObjects from the Toggle on the same object: EnableEntity follows isOn, and in the
 * subclass DisableEntity shows the opposite. Awake finds the Toggle once, subscribes two handlers,
 * and applies the current state immediately.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
namespace Framework {
	public class UIToggleExt : MonoBehaviour {
		[FormerlySerializedAs("enableGo")]
		public GameObject EnableEntity;

		private Toggle _base_toggle;

		internal void Awake()
		{
			if (_base_toggle == null)
			{
				_base_toggle = this.gameObject.GetComponent<Toggle>();
				if (_base_toggle != null)
				{
					_base_toggle.onValueChanged.AddListener(_OnChangeToggle);
					// Both listeners set EnableEntity; the subclass overrides only
					// _OnChangeToggle, so DisableEntity changes through the first listener alone.
					_base_toggle.onValueChanged.AddListener (_OnChangeToggleTest);
					// Applies the state already on the toggle, since onValueChanged only fires on
					// later changes.
					_OnChangeToggle (_base_toggle.isOn);
				}
			}
		}

		protected virtual void _OnChangeToggle(Boolean is_on)
		{
			
			UIToggleExt.SetActive(EnableEntity, is_on);
		}
		protected virtual void _OnChangeToggleTest(Boolean is_on)
		{
			UIToggleExt.SetActive(EnableEntity, is_on);
		}
		/// <summary>
		/// 设置激活显示
		/// </summary>
		/// <param name="go">控件</param>
		/// <param name="is_active">是否激活</param>
		public static void SetActive([NotNull] GameObject go, bool is_active)
		{
			// XOR is true only when the current and wanted states differ, so SetActive runs only
			// on a real change.
			if (go.activeSelf ^ is_active)
			{
				go.SetActive(is_active);
			}
		}
	}


	public class UIToggleExtExt : UIToggleExt
	{
		public GameObject DisableEntity;
		protected override void _OnChangeToggle(Boolean is_on)
		{
			base._OnChangeToggle(is_on);

			// DisableEntity is always set to the opposite of EnableEntity.
			UIToggleExt.SetActive(DisableEntity, !is_on);
		}
	}
}
