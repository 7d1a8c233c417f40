/*
 * Fades the inherited blur Radius from zero up to its value at Awake over m_FadeTime seconds.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Screen/Screen Blur")]
public class ScreenBlur : Norribex.ScreenBlur
{
	public float m_FadeTime = 1.0f;
	private float m_ElapseTime;

	private float fBaseRadius = 2.5f;

	private Coroutine m_BlurRoutine;

	private void Awake()
	{
		base.Awake();
		// Stores the configured radius as the fade target before any fade changes it.
		fBaseRadius = Radius;
	}

	public void BlurIn()
	{
		if (enabled == false)
		{
			enabled = true;
		}

		if (gameObject.activeSelf)
		{
			m_BlurRoutine = StartCoroutine(DoBlurIn());
		}
	}

	private void OnDisable()
	{
		base.OnDisable();

		if (m_BlurRoutine != null)
		{
			StopCoroutine(m_BlurRoutine);
			m_BlurRoutine = null;
		}
	}

	private IEnumerator DoBlurIn()
	{
		m_ElapseTime = m_FadeTime;
		// With m_FadeTime 1 and 0.5 s elapsed, Radius is half the base; it stops within 0.01 s of
		// the end.
		while (m_ElapseTime > 0.01f)
		{
			m_ElapseTime -= Time.deltaTime;
			Radius = fBaseRadius * Mathf.Clamp01(1 - m_ElapseTime / m_FadeTime);

			yield return 1;
		}
	}
}
