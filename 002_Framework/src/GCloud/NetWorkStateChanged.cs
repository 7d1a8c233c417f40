namespace GCloud
{
    /// <summary>
    /// 网络状态变化回调
    /// </summary>
    public delegate void NetworkStateChangedNotify(NetworkState state);
}
