/*
 * Turns the callback-based AssetManager.LoadScene into a coroutine that yields once per frame
 * until the load callback has run.
 */
using System;
using System.Collections;
using UnityEngine.SceneManagement;

namespace Framework
{
    public static class SceneLoader
    {
        public static IEnumerator LoadAsync(string name, Action callback)
        {
            var async_operation = true;
            AssetManager.LoadScene(name, () =>
            {
                async_operation = false;
                // The caller's callback runs inside the load callback, before the coroutine ends.
                callback?.Invoke();
            }, LoadSceneMode.Single);
            
            while (async_operation)
            {
                yield return null;
            }
        }
    }
}
