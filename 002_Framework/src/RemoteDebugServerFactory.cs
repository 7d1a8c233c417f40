/*
 * Looks up the type named "Hdg.RemoteDebugServer" across loaded assemblies and keeps one instance
 * of it. If none exists in the scene, it is added to this object; otherwise this object destroys
 * itself. If no assembly defines the type, nothing happens.
 */
using System;
using System.Reflection;
using UnityEngine;
public class RemoteDebugServerFactory : MonoBehaviour
{
public RemoteDebugServerFactory()
{}


	public void Awake()
	{

		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies ();
		Type type = null;

		for (int i = 0; i < assemblies.Length; i++) {
			Assembly assembly = assemblies [i];

			// The first assembly that defines the type wins.
			type = assembly.GetType ("Hdg.RemoteDebugServer");
			if (type != null)
			{
				break;
			}
		}

		if (type == null)
		{
			return;
		}

		var obj = UnityEngine.Object.FindObjectOfType(type);
		if (obj == null)
		{
			if (type != null)
			{
				this.gameObject.AddComponent(type);
			}
		}
		else
		{
			Destroy(this.gameObject);
		}
	}
}
