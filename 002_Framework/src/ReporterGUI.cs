/*
 * Forwards OnGUI to a Reporter component on the same GameObject, which is fetched once in Awake.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{

	Reporter reporter;

	// Use this for initialization
	void Awake()
	{
		reporter = gameObject.GetComponent<Reporter>();
	}

	void OnGUI()
	{
		reporter.OnGUIDraw();
	}
}
