/*
 * Wraps a clip's data in a newly created BaseClipDataProxy ScriptableObject, one new instance per
 * call.
 */
using UnityEngine;

namespace Framework.Take
{
    public static class CommonRegister
    {
        public static BaseClipDataProxy CreateProxy(BaseClipData data)
        {
            var proxy = ScriptableObject.CreateInstance<BaseClipDataProxy>();
            proxy.Data = data;
            return proxy;
        }
    }
}
