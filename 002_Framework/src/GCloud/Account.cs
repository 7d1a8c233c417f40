using System.Collections.Generic;

namespace GCloud
{
    /// <summary>
    /// 客户端类型
    /// </summary>
    public enum ClientType
    {
        /// <summary>
        /// PC
        /// </summary>
        PC = 0,
        /// <summary>
        /// 安卓
        /// </summary>
        Android = 101,
        /// <summary>
        /// iOS
        /// </summary>
        IOS = 102
    }
    /// <summary>
    /// 平台类型
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 微信登录
        /// </summary>
        Wechat = 1,
        /// <summary>
        /// QQ登录
        /// </summary>
        QQ = 2,
        /// <summary>
        /// 手机QQ
        /// </summary>
        WTLogin = 3,
        /// <summary>
        /// 游客登录
        /// </summary>
        Guest = 5,
        /// <summary>
        /// 自动登录
        /// </summary>
        AutoLogin = 6,
        /// <summary>
        /// 手Q扫码
        /// </summary>
        QQByQR = 7,
        /// <summary>
        /// 微信扫码
        /// </summary>
        WechatByQR = 8
    }
    /// <summary>
    /// 令牌类别
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 访问令牌
        /// </summary>
        Access = 1,
        /// <summary>
        /// 刷新令牌
        /// </summary>
        Refresh = 2,
        /// <summary>
        /// 支付令牌
        /// </summary>
        Pay = 3,
        /// <summary>
        /// pf
        /// </summary>
        Pf = 4,
        /// <summary>
        /// pfKey
        /// </summary>
        PfKey = 5
    }

    /// <summary>
    /// 初始化 完成的回调函数
    /// </summary>
    public delegate void AccountInitializeHandle(Result result, ApolloBufferBase initInfo);

    /// <summary>
    /// 登录完成的回调函数
    /// </summary>
    public delegate void AccountLoginHandle(Result result, AccountInfo accountInfo);

    /// <summary>
    /// 退出完成的回调函数
    /// </summary>
    public delegate void AccountLogoutHandle(Result result);

    /// <summary>
    /// 重置完成的回调函数
    /// </summary>
    public delegate void AccountResetHandle(Result result);

    /// <summary>
    /// 刷新令牌完成的回调函数
    /// </summary>
    public delegate void RefreshAccessTokenHandler(Result result, List<Token> tokenList);

    /// <summary>
    /// 账户服务
    /// </summary>
    public interface IAccountService : IServiceBase
    {
        /// <summary>
        /// 初始化完成事件
        /// </summary>
        event AccountInitializeHandle InitializeEvent;
        /// <summary>
        /// 登录完成事件
        /// </summary>
        event AccountLoginHandle LoginEvent;
        /// <summary>
        /// 退出完成事件
        /// </summary>
        event AccountLogoutHandle LogoutEvent;
        /// <summary>
        /// 重置完成事件
        /// </summary>
        event AccountResetHandle ResetEvent;
        /// <summary>
        /// 刷新完成事件
        /// </summary>
        event RefreshAccessTokenHandler RefreshAtkEvent;

        /// <summary>
        /// 初始化（在任何其它接口调用前需要先初始化）
        /// </summary>
        /// <param name="initInfo">初始化信息</param>
        bool Initialize(ApolloBufferBase initInfo);

        /// <summary>
        /// 登录（指定平台类型）
        /// </summary>
        /// <param name="channel">
        ///   1: 微信登录
        ///   2: QQ登录
        ///   5: 游客
        /// </param>
        void Login(ChannelType channel);

        /// <summary>
        /// 登出
        /// </summary>
        void Logout();

        /// <summary>
        /// 帐号信息（通过该接口可读取通行证信息）
        /// </summary>
        /// <param name="accountInfo"></param>
        Result GetRecord(ref AccountInfo accountInfo);

        /// <summary>
        /// 应用Id
        /// </summary>
        /// <param name="platform">
        ///  QQ: QQ
        ///  WECHAT: 微信
        /// </param>
        /// <returns></returns>
        string GetAppId(ChannelType platform);

        /// <summary>
        /// 是否安装平台程序
        /// </summary>
        /// <param name="platform">平台类型</param>
        bool IsPlatformInstalled(ChannelType platform);
    }
}
