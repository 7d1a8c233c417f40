/*
 * Animates the alpha of the inherited FadeColor. FadeIn takes it from 1 to 0 over m_FadeTime and
 * then disables the component. FadeOut takes it from 0 to 1 and leaves it enabled. Only one fade
 * runs at a time: starting a fade stops the previous one, and disabling stops it as well.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Screen/Screen Fade")]
public class ScreenFade : Norribex.ScreenFade
{
	private float m_FadeTime = 1.2f;
	private IEnumerator _current_enumerator;

	public void FadeIn()
	{
		if (enabled == false)
			enabled = true;

		if (_current_enumerator != null)
		{
			StopCoroutine(_current_enumerator);
			_current_enumerator = null;
		}

		_current_enumerator = _DoFadeIn(m_FadeTime);
		StartCoroutine(_current_enumerator);
	}

	public void FadeOut()
	{
		if (enabled == false)
			enabled = true;

		if (_current_enumerator != null)
		{
			StopCoroutine(_current_enumerator);
			_current_enumerator = null;
		}

		_current_enumerator = _DoFadeOut(m_FadeTime);
		StartCoroutine(_current_enumerator);
	}

	private IEnumerator _DoFadeIn(float time_length)
	{
		float rest_time = time_length;
		FadeColor.a = 1.0f;

		while (rest_time > 0.0f)
		{
			// Yielding first holds the start alpha for one frame, and zero-delta frames don't
			// advance the fade.
			yield return null;
			float delta_time = Time.deltaTime;
			if (delta_time > 0.0f)
			{
				rest_time -= delta_time;
				// With 1.2 s and 0.3 s elapsed, alpha is 0.9 / 1.2 = 0.75. The remaining time can
				// go negative, hence the exact set afterwards.
				FadeColor.a = rest_time / time_length;
			}
		}

		FadeColor.a = 0.0f;

		// Disabling runs OnDisable, which clears the stored enumerator.
		Close();
	}

	private IEnumerator _DoFadeOut(float time_length)
	{
		float rest_time = time_length;
		FadeColor.a = 0.0f;
		while (rest_time > 0.0f)
		{
			yield return null;
			float delta_time = Time.deltaTime;
			if (delta_time > 0.0f)
			{
				rest_time -= delta_time;
				FadeColor.a = 1.0f - rest_time / time_length;
			}
		}

		FadeColor.a = 1.0f;
	}

	public void Close()
	{
		enabled = false;
	}

	/// <summary>
	/// Stops the running fade before the base cleanup, so nothing keeps writing FadeColor while
	/// disabled.
	/// </summary>
	internal void OnDisable()
	{
		if (_current_enumerator != null)
		{
			StopCoroutine(_current_enumerator);
			_current_enumerator = null;
		}

		base.OnDisable();
	}
}
