/*
 * Thin static wrappers that set a GameObject's active state and read whether it is active in the
 * hierarchy.
 */
using UnityEngine;

namespace Framework
{
    public static class PoolManagerUtils
    {
        internal static void SetActive(GameObject obj, bool state)
        {
            obj.SetActive(state);
        }

        internal static bool activeInHierarchy(GameObject obj)
        {
            return obj.activeInHierarchy;
        }
    }
}
