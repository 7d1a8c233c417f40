/*
 * Single bridge between a channel SDK and Lua game code, reached through the static Instance. Init
 * stores an IChannelSDKManager and an ILuaSDKManager, then starts the channel SDK. Requests from
 * the game (login, pay, push, screenshots, voice chat, translation) go to the channel manager
 * after _CheckCurrentManage. Results reported back (On* methods, callbacks, ReceiveVoiceMsg) go to
 * the Lua manager after _CheckLuaManage. When the needed manager is missing, a method logs an
 * error and does nothing, and getters return an empty string or 0.
 */
namespace Framework
{

    using UnityEngine;

    public class SDKManager
    {
        /// <summary>
        /// Created eagerly when the class is first used. The public constructor still allows other
        /// instances, each with its own unset managers.
        /// </summary>
        public static SDKManager Instance = new SDKManager();

        ILuaSDKManager _lua_sdk_manager;

        IChannelSDKManager _current_manager;

        public SDKManager()
        {
        }


        public void Init(IChannelSDKManager channel_manager, ILuaSDKManager lua_manager)
        {
            // Outside play mode, Init leaves both managers unset, so every later call fails its
            // guard.
            if (!Application.isPlaying)
            {
                return;
            }
            if (lua_manager == null)
            {
                Develop.LogError("lua sdkmanager 不能为空!");
                return;
            }

            if (channel_manager == null)
            {
                Develop.LogError("channel sdkmanager 不能为空!");
                return;
            }

            // Both managers are assigned only after both null checks pass, so they are set
            // together or not at all. They are stored before the channel Init runs, so a callback
            // it raises synchronously already finds them. A later failed Init keeps the managers
            // from an earlier successful one.
            _lua_sdk_manager = lua_manager;
            _current_manager = channel_manager;
            _current_manager.Init();
        }

        public void ShopEvaluation()
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.OpenEvaluationSystem();
        }

        public void AutoLogin()
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.AutoLogin();
        }
        public void ShowLogin(string type)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.ShowLogin(type);
        }
        public void SwitchListener()
        {
            if (!_CheckCurrentManage())
            {
                return;
            }

            _current_manager.SwitchListener();
        }

        /// <summary>
        /// 游戏支付sdk
        /// </summary>
        /// <param name="orderId">总后台返回的订单信息:##_####.</param>
        /// <param name="productId">商品id</param>
        /// <param name="productName">商品名字</param>
        /// <param name="productType">商品类型</param>
        /// <param name="showCoin">购买礼包之后显示游戏内的游戏币</param>
        /// <param name="money">现金价格</param>
        /// <param name="count">数量</param>
        /// <param name="oExInfo">附加信息</param>
        /// <param name="money_type">money_type.</param>
        /// <param name="gameExInfo">game ex info.</param>
        /// <param name="payWay">支付方式：1.支付宝.</param>
        public void Pay(string orderId, string productId, string productName, string productType, int showCoin, string money, string money_type, int count, string gameExInfo, string oExInfo, int payWay)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            // Arguments are forwarded in this method's own order, in which money_type comes before
            // count and gameExInfo before oExInfo.
            _current_manager.Pay(orderId, productId, productName, productType, showCoin, money, money_type, count, gameExInfo, oExInfo, payWay);
        }


        public void GetTranslateData(string values)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.getData(values);
        }

        /// <summary>
        /// 注册推送
        /// </summary>
        /// <param name="openId">rid</param>
        public void RegisterPush(string openId)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.RegisterPush(openId);
        }
        /// <summary>
        /// 游戏事件：区服/角色/升级/登出
        /// </summary>
        /// <param name="event_code">事件code:SDKConstValues</param>
        /// <param name="ext_info">额外的信息</param>

        public void GameEvent(int event_code, string ext_info)
        { 
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.GameEvent(event_code, ext_info);
        }


        public void OnInitSuccess()
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.OnInitSuccess();
        }

        public void OnAutoLoginFinish()
        {
            // Auto-login completion is reported to Lua exactly like a normal login.
            OnLoginFinish();
        }

        public void OnLoginFinish()
        {
            // Only the Lua manager is checked here. Reading the channel manager below still holds
            // because Init sets both together.
            if (!_CheckLuaManage())
            {
                return;
            }
            // App id, channel package id, user id, login token and extra login info are all read
            // from the channel manager at call time.
            _lua_sdk_manager.OnLoginFinish(_current_manager.GetAppId(), _current_manager.GetChannelPackageId(), _current_manager.GetUserId(), _current_manager.GetLoginToken(), _current_manager.GetLoginExInfo());
        }

        public void OnSwitch(string switchFlag)
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.OnSwitch(switchFlag);
        }

        public void OnPaySuccess(string payType)
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.OnPaySuccess(payType);
        }

        public void OnPayCancel()
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.OnPayCancel();
        }

        public void OnFail(SDKFailType failType, int type, int error_code, string error_msg)
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.OnFail(failType, type, error_code, error_msg);
        }

        public void SocialFbPicPlugin(string photoPath)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.SocialFbPicPlugin(photoPath);
        }

        public void OnSocialFbPicSuccess()
        {
            if (!_CheckLuaManage())
                return;
			_lua_sdk_manager.OnSocialFbPicSuccess();
        }

        public void OnGetScreenShotPathCallBack(string path)
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.OnGetScreenShotPathCallBack(path);
        }

		public void TranslateDataCallBack(string values)
		{
            if (!_CheckLuaManage())
            {
                return;
            }
			_lua_sdk_manager.TranslateDataCallBack(values);
		}

        /// <summary>
        /// 开始截屏监听
        /// </summary>
        public void StartScreenShotListen()
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.StartScreenShotListen();
		}

        /// <summary>
        /// 关闭截屏监听
        /// </summary>
        public void StopScreenShotListen()
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.StopScreenShotListen();
        }

        /// <summary>
        /// 初始化客服
        /// </summary>
        public void InitVoice()
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.initVoice();
        }

        /// <summary>
        /// 客服登陆
        /// </summary>
        public void VoiceLogin(string userId, string password, string token)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.voiceLogin(userId, password, token);
        }

        /// <summary>
        /// 客服退出
        /// </summary>
        public void VoiceLogout()
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.voiceLogout();
        }

        /// <summary>
        /// 开始录音
        /// </summary>
        public void StartRecordAudio(string chatRoomId, int type)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.startRecordAudio(chatRoomId, type);
        }

        /// <summary>
        /// 停止录音并发送
        /// </summary>
        public void StopAndSendAudio(string extraText)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.stopAndSendAudio(extraText);
        }

        public void DownloadVoice(long msgId, string savePath)
        {
            if(!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.downloadVoice(msgId, savePath);
        }

        /// <summary>
        /// 语音播放
        /// </summary>
        public void StartPlayAudio(string audioPath)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.startPlayAudio(audioPath);
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public void StopPlayAudio()
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.stopPlayAudio();
        }

        /// <summary>
        /// 加入聊天室
        /// </summary>
        public void JoinChatRoom(string chatRoomId)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.joinChatRoom(chatRoomId);
        }

        /// <summary>
        /// 离开聊天室
        /// </summary>
        public void LeaveChatRoom(string chatRoomId)
        {
            if (!_CheckCurrentManage())
            {
                return;
            }
            _current_manager.leaveChatRoom(chatRoomId);
        }

        public void ReceiveVoiceMsg(zaltelix.VoiceMsg msg)
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            // Flattens the voice message into chat type, receiver, sender, creation time, audio
            // length, message parameter and message id for Lua.
            _lua_sdk_manager.ReceiveVoiceMsg(msg.chatType, msg.receiveId, msg.senderId, msg.createTime,
                msg.messageBody.mAudioTime, msg.messageBody.mParam, msg.msgId);
        }

        public void OnSendAudioMessageSuccessCallBack()
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.OnSendAudioMessageSuccessCallBack();
        }

        public void OnSendAudioMessageFailureCallBack()
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.OnSendAudioMessageFailureCallBack();
        }

        public void OnDownloadCallBack(long msgId, string savePath, int mAudioTime)
        {
            if (!_CheckLuaManage())
            {
                return;
            }

            _lua_sdk_manager.OnDownloadCallBack(msgId, savePath, mAudioTime);
        }

        public void VoiceLoginSuccessCallback()
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.VoiceLoginSuccessCallback();
        }

        public void VoiceLoginFailureCallback()
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.VoiceLoginFailureCallback();
        }

        public void VoiceLogoutCallback(string msg)
        {
            if (!_CheckLuaManage())
            {
                return;
            }
            _lua_sdk_manager.VoiceLogoutCallback(msg);
        }

        public void OpenPersonalCenter()
        {
            // Guarded by the Lua manager check although the call goes to the channel manager; this
            // holds for the same reason as in OnLoginFinish.
            if (!_CheckLuaManage())
            {
                return;
            }
            _current_manager.OpenPersonalCenter();
        } 


        public string GetAccount()
        {
            if (!_CheckCurrentManage())
            {
                // An empty string here means there is no channel manager, not necessarily that
                // there is no account.
                return string.Empty;
            }
            return _current_manager.GetUserId();
        }

        public string GetLoginWay()
        {
            if (!_CheckCurrentManage())
            {
                return string.Empty;
            }
            return _current_manager.GetLoginWay();
        }



        public string GetServerId()
        {
            if (!_CheckLuaManage())
            {
                // Server and role details come from the Lua side, so these getters return an empty
                // string or 0 until Init has succeeded.
                return string.Empty;
            }
            return _lua_sdk_manager.GetServerId();
        }

        public string GetServerName()
        {
            if (!_CheckLuaManage())
            {
                return string.Empty;
            }
            return _lua_sdk_manager.GetServerName();
        }

        public string GetRoleId()
        {
            if (!_CheckLuaManage())
            {
                return string.Empty;
            }
            return _lua_sdk_manager.GetRoleId();
        }

        public string GetRoleName()
        {
            if (!_CheckLuaManage())
            {
                return string.Empty;
            }
            return _lua_sdk_manager.GetRoleName();
        }

        public int GetRoleLevel()
        {
            if (!_CheckLuaManage())
            {
                return 0;
            }
            return _lua_sdk_manager.GetRoleLevel();
        }

        public int GetVIPLevel()
        {
            if (!_CheckLuaManage())
            {
                return 0;
            }
            return _lua_sdk_manager.GetVIPLevel();
        }

        /// <summary>
        /// Shared guard for calls into the channel SDK. It logs on every failed check, so repeated
        /// calls before Init produce repeated errors.
        /// </summary>
        bool _CheckCurrentManage()
        {
            if (_current_manager == null)
            {
                Develop.LogError("channel manager为空!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared guard for calls into Lua, with the same logging rule as _CheckCurrentManage.
        /// </summary>
        bool _CheckLuaManage()
        {
            if (_lua_sdk_manager == null)
            {
                Develop.LogError("lua manager为空!");
                return false;
            }
            return true;
        }
    }
}
