using System;

namespace GCloud
{
    /// <summary>
    /// 初始化支付完成的回调函数
    /// </summary>
    public delegate void OnApolloPayInitHandle(Result result);

    /// <summary>
    /// 支付服务完成支付的回调函数
    /// </summary>
    public delegate void OnApolloPaySvrEvenHandle(ApolloBufferBase payResponseInfo);

    /// <summary>
    /// 动作完成回调
    /// </summary>
    public delegate void ActionDelegate(Result result, ActionBufferBase action);
    /// <summary>
    /// 支付服务接口
    /// </summary>
    public interface IPayService : IServiceBase
    {
        /// <summary>
        /// 支付服务完成支付的回调函数
        /// </summary>
        event OnApolloPaySvrEvenHandle PayEvent;

        /// <summary>
        /// 初始化支付完成的回调函数
        /// </summary>
        event OnApolloPayInitHandle InitializeEvent;

        /// <summary>
        /// 初始化,用于修改UID,启动流程等.
        /// </summary>
        /// <param name="initInfo">初始化参数</param>
        /// <returns></returns>
        bool Initialize(ApolloBufferBase initInfo);
        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payInfo">支付信息</param>
        bool Pay(ActionBufferBase payInfo);

        /// <summary>
        /// 动作(用于打开独立商店界面).
        /// </summary>
        /// <param name="info">调用接口信息(打开哪个界面)</param>
        /// <param name="callback">完成回调</param>
        void Action(ActionBufferBase info, ActionDelegate callback);

        /// <summary>
        /// 清除支付服务完成支付的回调函数
        /// </summary>
        void ClearPayEvent();

        /// <summary>
        /// 销毁对象
        /// </summary>
        /// <returns></returns>
        bool Dipose();

        /// <summary>
        /// 获取扩展支付服务
        /// </summary>
        /// <returns></returns>
        IExtendPayServiceBase GetExtendService();
    }
}
