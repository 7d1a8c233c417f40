/*
 * Defines the MonoBehaviour base for components that call triggerDelegate from a Unity callback,
 * and builds a catalogue of every trigger subclass in its assembly. Each class name is hashed with
 * ShortIDGenerator and stored under that ID, then the names Awake, Start and Destroy are added the
 * same way.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using System;

/// Base class for triggers that raise an event through triggerDelegate.
public abstract class AkTriggerBase : MonoBehaviour
{
    public delegate void Trigger(GameObject in_gameObject);

    public Trigger triggerDelegate = null;

    public static Dictionary<uint, string> GetAllDerivedTypes()
    {
        Dictionary<uint, string> types = new Dictionary<uint, string>();

        Type baseType = typeof(AkTriggerBase);
        // Only the assembly that declares AkTriggerBase is scanned, so subclasses compiled into
        // other assemblies are not listed.
        Type[] allLoadedTypes = baseType.Assembly.GetTypes();
        for (int itType = 0; itType < allLoadedTypes.Length; ++itType)
        {
            if (allLoadedTypes[itType].IsClass)
            {
                if (allLoadedTypes[itType].IsSubclassOf(baseType) ||
                    (baseType.IsAssignableFrom(allLoadedTypes[itType]) && baseType != allLoadedTypes[itType]))
                {
                    string name = allLoadedTypes[itType].Name;
                    // Dictionary.Add throws if a second name hashes to an ID already present,
                    // including a subclass named Awake, Start or Destroy.
                    types.Add(AkUtilities.ShortIDGenerator.Compute(name), name);
                }
            }
        }

        types.Add(AkUtilities.ShortIDGenerator.Compute("Awake"), "Awake");
		types.Add(AkUtilities.ShortIDGenerator.Compute("Start"), "Start");
		types.Add(AkUtilities.ShortIDGenerator.Compute("Destroy"), "Destroy");

        return types;
    }
}
