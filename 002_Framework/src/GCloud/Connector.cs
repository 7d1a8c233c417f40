namespace GCloud
{
    /// <summary>
    /// Running is 0, so a default ConnectorState reads as Running.
    /// </summary>
    public enum ConnectorState
    {
        Running,
        Reconnecting,
        Reconnected,
        StayInQueue,
        Error
    }

    /// <summary>
    /// Values are explicit, so reordering members keeps TConnd 0 and GConnd 1.
    /// </summary>
    public enum ConnectorType
    {
        TConnd = 0,
        GConnd = 1
    }

    /// <summary>
    /// 加密算法
    /// </summary>
    public enum EncryptMethod
    {
        /// <summary>
        /// 无加密
        /// </summary>
        None,
        /// <summary>
        /// None is 0, so Tea is 1, QQ 2, Aes 3, Aes2 4; inserting a member shifts every later
        /// value.
        /// </summary>
        Tea,
        QQ,
        Aes,
        Aes2
    }

    /// <summary>
    /// 数据加密方法
    /// </summary>
    public enum KeyMaking
    {
        /// <summary>
        /// 不加密
        /// </summary>
        None,
        /// <summary>
        /// 登录态
        /// </summary>
        Auth,
        /// <summary>
        /// 服务器密钥
        /// </summary>
        Server,
        /// <summary>
        /// 原始DH
        /// </summary>
        RawDH,
        /// <summary>
        /// 加密DH
        /// </summary>
        EncDH
    }

    /// <summary>
    /// 端口路由类型
    /// </summary>
    public enum RouteType
    {
        /// <summary>
        /// Implicit values: None 0, Zone 1, Server 2, LoginPosition 3, Name 4; inserting a member
        /// shifts the later ones.
        /// </summary>
        None,
        Zone,
        Server,
        LoginPosition,
        Name
    }

    /// <summary>
    /// 连接动作回调
    /// </summary>
    public delegate void ConnectEventHandler(ConnectorResult result);

    /// <summary>
    /// 断开动作回调
    /// </summary>
    public delegate void DisconnectEventHandler(ConnectorResult result);

    /// <summary>
    /// 状态改变回调
    /// </summary>
    public delegate void StateChangedEventHandler(ConnectorState state, ConnectorResult result);

    /// <summary>
    /// 收到数据回调
    /// </summary>
    public delegate void RecvedDataHandler();

    /// <summary>
    /// 网络服务
    /// </summary>
    public interface IConnector : IServiceBase
    {
        /// <summary>
        /// 是否已连接
        /// </summary>
        bool Connected { get; }
        /// <summary>
        /// 连接回调
        /// </summary>
        event ConnectEventHandler ConnectEvent;
        /// <summary>
        /// 断开回调
        /// </summary>
        event DisconnectEventHandler DisconnectEvent;
        /// <summary>
        /// 收到数据回调
        /// </summary>
        event RecvedDataHandler RecvedDataEvent;
        /// <summary>
        /// 状态改变回调
        /// </summary>
        event StateChangedEventHandler StateChangedEvent;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="initInfo">初始化信息</param>
        /// <returns>初始化结果</returns>
        ConnectorResult Initialize(ConnectorInitInfo initInfo);

        /// <summary>
        /// 建立网络连接
        /// </summary>
        /// <param name="channel">登录平台</param>
        /// <param name="url">服务器地址</param>
        /// <returns>操作结果</returns>
        ConnectorResult Connect(ChannelType channel, string url, bool clearBuffer = true);

        /// <summary>
        /// 断开网络连接
        /// </summary>
        /// <returns></returns>
        ConnectorResult Disconnect();

        /// <summary>
        /// 写网络数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="len">数据大小</param>
        /// <returns></returns>
        bool Write(byte[] data, int len = -1);

        /// <summary>
        /// 读取网络数据
        /// </summary>
        /// <param name="buffer">数据</param>
        /// <returns></returns>
        bool Read(out byte[] buffer);

        /// <summary>
        /// 读取网络数据
        /// </summary>
        /// <param name="buffer">数据</param>
        /// <returns></returns>
        bool Read(ref byte[] buffer, ref int realLength);

        /// <summary>
        /// 设定用户信息等(除了token会更新,其他接口只有登录时设置才有效)
        /// </summary>
        /// <param name="appid">应用Id</param>
        /// <param name="channel">平台类型</param>
        /// <param name="openid">用户Id</param>
        /// <param name="token">票据</param>
        void SetUserInfo(string appid, ChannelType channel, string openid, string token);

        /// <summary>
        /// 设定协议版本
        /// </summary>
        /// <param name="headVersion">协议头版本号</param>
        /// <param name="bodyVersion">协议体版本号</param>
        void SetProtocolVersion(int headVersion, int bodyVersion);

        /// <summary>
        /// 设定客户端类型
        /// </summary>
        /// <param name="type">枚举值-101时，登录时，自动填充androidId、deviceSn值，可通过解析token2获取。<br />android/ios用于混合统计</param>
        void SetClientType(ClientType type);
    }
}
