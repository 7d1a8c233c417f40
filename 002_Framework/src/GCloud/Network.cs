namespace GCloud
{
    /// <summary>
    /// 网络状态
    /// </summary>
    public enum NetworkState
    {
        /// <summary>
        /// Values are explicit; NotReachable is 0, so a default NetworkState means no connection.
        /// </summary>
        NotReachable = 0,
        ReachableViaWWAN = 1,
        ReachableViaWiFi = 2,
        ReachableViaOthers = 3
    }

    /// <summary>
    /// 网络状态变化回调
    /// </summary>
    public delegate void NetworkStateChanged(NetworkState state);

    /// <summary>
    /// 网络服务
    /// </summary>
    public interface INetworkService : IServiceBase
    {
        /// <summary>
        /// 网络变化回调
        /// </summary>
        event NetworkStateChanged NetworkChangedEvent;
        /// <summary>
        /// 获取网络状态
        /// </summary>
        /// <returns></returns>
        NetworkState GetNetworkState();
    }
}
