/*
 * Pairs a pending Unity resource request with a callback that receives the loaded object, and lets
 * a GameObject release its Asset when it is destroyed.
 */
using UnityEngine;
using Object = UnityEngine.Object;

namespace Framework
{
    public class AsyncLoad
    {
        public ResourceRequest Res_Req;

        //异步加载回调
        public  AsyncLoadCallBack async_call_bak;
        public delegate void AsyncLoadCallBack(UnityEngine.Object obj);

    };
}

namespace XAsset
{
    public class ReleaseAssetOnDestroy : MonoBehaviour
    {
        public Asset asset;

        /// <summary>
        /// Keeps one component per GameObject: an existing one is reused and its asset field is
        /// overwritten with the new Asset.
        /// </summary>
        public static ReleaseAssetOnDestroy Register(GameObject go, Asset asset)
        {
            var release = go.GetComponent<ReleaseAssetOnDestroy>();
            if (release == null)
            {
                release = go.AddComponent<ReleaseAssetOnDestroy>();
            }

            release.asset = asset;
            return release;
        }

        void OnDestroy()
        {
            if (asset != null)
            {
                asset.Release();
                asset = null;
            }
        }
    }
}
