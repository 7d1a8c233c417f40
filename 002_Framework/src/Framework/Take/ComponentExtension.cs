using UnityEngine;

namespace Framework.Take
{
    public static class ComponentExtension
    {
        /// <summary>
        /// The component of type T on the same GameObject, added when there is none.
        /// </summary>
        public static T GetAddComponent<T>(this Component component) where T : Component
        {
            T found = component.GetComponent<T>();
            return found != null ? found : component.gameObject.AddComponent<T>();
        }
    }
}
