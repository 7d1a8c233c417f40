/*
 * Holds process-wide client services that are created lazily on first access: the sound system
 * comes from a factory delegate, and the network client is constructed on demand.
 */
using System;

namespace Framework
{
    /// <summary>
    /// 全局客户端
    /// </summary>
    public static class GlobalClient
    {
        /// <summary>
        /// 声音系统接口
        /// </summary>
        private static ISoundSystem soundSystem;

        /// <summary>
        /// 创建声音系统的类
        /// </summary>
        public static Func<ISoundSystem> CreateSoundSystemClass;

        /// <summary>
        /// 声音系统
        /// </summary>
        public static ISoundSystem SoundSystem
        {
            get 
            {
                if (soundSystem != null)
                {
                    return soundSystem;
                }

                if (CreateSoundSystemClass != null)
                {
                    // The created instance is cached, so the factory runs once; if it returns
                    // null, it runs again on the next access.
                    return soundSystem = CreateSoundSystemClass();
                }

                // With no factory, the getter logs and returns null each time without caching
                // anything, so a factory assigned later still takes effect.
                UnityEngine.Debug.LogError("CreateSoundSystemClass is null! SoundSystem is null!");
                return null;
            }
        }

        /// <summary>
        /// 网络连接
        /// </summary>
        private static CNetworkClient _network_client;

        /// <summary>
        /// 网络连接
        /// </summary>
        public static CNetworkClient NetworkClient
        {
            // The first access creates the client, and later accesses return that same instance.
            get { return _network_client ?? (_network_client = new CNetworkClient()); }
        }
    }
}
