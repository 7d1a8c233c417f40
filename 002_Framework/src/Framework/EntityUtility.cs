/*
 * Destroys a Unity object through Object.Destroy, doing nothing when it is null or already
 * destroyed.
 */
using System;
using UnityEngine;

namespace Framework {
    public static class EntityUtility {
        public static void DestroyAppropriate (UnityEngine.Object unity_object) {
            if (unity_object == null)
                return;

            UnityEngine.Object.Destroy (unity_object);
        }
    }
}
