/*
 * Gives the game one Unity component that forwards login, payment, social, screenshot, push and
 * voice requests to the ZalteLix wrapper, and turns the plugin's callbacks back into SDKManager
 * calls. Most request methods pass their arguments straight through. GameEvent and Pay first fill
 * a RoleParams block from SDKManager's current server and role getters. Callbacks with a payload
 * parse it with JsonUtility and call the matching SDKManager handler. The two login-success
 * callbacks also store the parsed LoginResult, which the Get* accessors read afterwards. Instance
 * must be read before any request, because that getter is what hands this component to
 * ZalteLix.setListener.
 */
using Framework;
using UnityEngine;

namespace zaltelix
{
    /// <summary>
    /// Bridges the game's SDKManager and the ZalteLix plugin wrapper: outgoing calls go through
    /// ZalteLix, and the plugin's callbacks land here as ZalteLixListener overrides and are
    /// forwarded to SDKManager.
    /// </summary>
    public class MelriLiaManager : ZalteLixListener, IChannelSDKManager
    {
        /// <summary>
        /// Backing field for Instance. It is tested with Unity's overloaded ==, so a destroyed
        /// component also reads as null and would cause the getter to build a new GameObject.
        /// </summary>
        private static MelriLiaManager _instance;
        public MelriLiaManager() { }

        /// <summary>
        /// Last LoginResult received from either onAutoLoginSuccess or onShowLoginSuccess. It is
        /// null until one of them arrives and nothing in this class clears it, so the getters
        /// return empty values before the first login and the latest login's data after it.
        /// </summary>
        private LoginResult _loginResult;

        public static MelriLiaManager Instance
        {
            get
            {
                // First access creates a persistent GameObject named "SDKManager" and registers it
                // as the listener, so this getter must run before any ZalteLix call or the plugin
                // object stays null and every call only logs.
                if (_instance == null)
                {
                    GameObject go = new GameObject("SDKManager");
                    // DontDestroyOnLoad keeps this GameObject through scene loads, so the
                    // registered listener and the stored login result survive scene changes.
                    GameObject.DontDestroyOnLoad(go);
                    // ZalteLixListener derives from MonoBehaviour, so the component has to be
                    // created with AddComponent. Its GameObject name, "SDKManager", is what
                    // setListener passes on to the plugin.
                    _instance = go.AddComponent<MelriLiaManager>();
                    ZalteLix.getInstance().setListener(_instance);
                }
                return _instance;
            }
        }

        /// <summary>
        /// 初始化接口
        /// </summary>
        public void Init()
        {
            // The outcome is not returned here; it arrives later through initSuccess or initFail.
            ZalteLix.getInstance().initSDK();
        }

        /// <summary>
        /// 一键登录
        /// </summary>
        public void AutoLogin()
        {
            // The result arrives asynchronously through onAutoLoginSuccess or onAutoLoginFail, so
            // the login getters have nothing to return until the success callback has run.
            ZalteLix.getInstance().autoLogin();
        }

        /// <summary>
        /// 登录弹窗登录
        /// </summary>
        /// <param name="type_str">登录方式：账号 = 0,游客 = 2</param>
        public void ShowLogin(string type_str)
        {
            int type = 0;
            // int.TryParse writes 0 to type when the text is not a whole number. So null, "" or
            // "abc" all request type 0, which the summary lists as account login, while "2"
            // requests type 2.
            int.TryParse(type_str,out type);
            ZalteLix.getInstance().showLogin(type);
        }

        public void SwitchListener()
        {
            ZalteLix.getInstance().switchListener();
        }


        public void getData(string values)
        {
            ZalteLix.getInstance().getData(values);
        }

        /// <summary>
        /// 游戏事件
        /// </summary>
        public void GameEvent(int event_code,string ext_info)
        {
            // Role data is read from SDKManager at the moment of the call, so an event sent before
            // role data is available carries whatever those getters return at that time. ext_info
            // goes into the params object that ZalteLix serializes to JSON.
            SubmitExtraDataParams param = new SubmitExtraDataParams();
            param.code = event_code;
            param.exInfo = ext_info;
            param.roleParams = new RoleParams();
            param.roleParams.serverId = SDKManager.Instance.GetServerId();
            param.roleParams.vipLevel = SDKManager.Instance.GetVIPLevel();
            param.roleParams.roleId = SDKManager.Instance.GetRoleId();
            // RoleParams.roleLevel is a string, so the level is converted to text; for example,
            // level 35 is sent as "35".
            param.roleParams.roleLevel = SDKManager.Instance.GetRoleLevel().ToString();
            param.roleParams.roleName = SDKManager.Instance.GetRoleName();
            param.roleParams.serverName = SDKManager.Instance.GetServerName();
            ZalteLix.getInstance().gameEvent(param);
        }

        /// <summary>
        /// 打开个人中心
        /// </summary>
        public void OpenPersonalCenter()
        {
            string msg = "hello";
            ZalteLix.getInstance().openPersonalCenter(msg);
        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="productId"></param>
        /// <param name="productName"></param>
        /// <param name="productType"></param>
        /// <param name="showCoin"></param>
        /// <param name="money"></param>
        /// <param name="money_type"></param>
        /// <param name="count"></param>
        /// <param name="gameExInfo"></param>
        /// <param name="oExInfo"></param>
        public void Pay(string orderId, string productId, string productName, string productType,
            int showCoin, string money, string money_type, int count, string gameExInfo, string oExInfo, int payWay)
        {
            // The PayParams built here is serialized by ZalteLix.pay with JsonUtility before it
            // goes to the plugin, so only fields that JsonUtility serializes reach the other side.
            PayParams param = new PayParams();
            param.payWay = payWay;
            param.orderId = orderId;
            param.oExInfo = oExInfo;
            param.showCoin = showCoin;
            param.productId = productId;
            param.productName = productName;
            // productName fills both the name and the description, because this method takes no
            // separate description argument.
            param.productDesc = productName;
            // Every payment sent from this method has an empty channel product id.
            param.channelProductId = string.Empty;
            // money is passed on as the caller's string, so its formatting, for example "6.00"
            // versus "6", is whatever the caller built.
            param.money = money;
            param.count = count;
            param.gameExInfo = gameExInfo;
            // The argument names and field names differ here: money_type goes into coinType and
            // productType into virtualCoinType. Keep this mapping in mind when adding or
            // reordering arguments.
            param.coinType = money_type;
            param.virtualCoinType = productType;

            // Same role block as GameEvent, filled in a different order, with values read from
            // SDKManager at the moment of payment.
            param.roleParams = new RoleParams();
            param.roleParams.serverId = SDKManager.Instance.GetServerId();
            param.roleParams.serverName = SDKManager.Instance.GetServerName();
            param.roleParams.roleId = SDKManager.Instance.GetRoleId();
            param.roleParams.roleName = SDKManager.Instance.GetRoleName();
            param.roleParams.roleLevel = SDKManager.Instance.GetRoleLevel().ToString();
            param.roleParams.vipLevel = SDKManager.Instance.GetVIPLevel();

            ZalteLix.getInstance().pay(param);
        }

        /// <summary>
        /// 打开客服
        /// </summary>
        public void OpenCustomerService()
        {
            CustomerServiceParam customerServiceParam = new CustomerServiceParam();
            customerServiceParam.roleParams = new RoleParams();
            customerServiceParam.roleParams.roleLevel = "50";
            customerServiceParam.userId = "10052";
            customerServiceParam.roleParams.roleName = "tester";
            customerServiceParam.roleParams.serverId = "a1";
            customerServiceParam.roleParams.serverName = "tester_service";
            customerServiceParam.trackedChargedDiamonds = "0";
            customerServiceParam.publishId = "1001";
            customerServiceParam.roleParams.roleId="3421907842";
            ZalteLix.getInstance().openCustomerService(customerServiceParam);
        }

        /// <summary>
        /// 评价系统
        /// </summary>
        public void OpenEvaluationSystem()
        {
            // A fixed JSON literal is sent as the message, rather than a serialized params object.
            string msg = "{\"type\":\"1\"}";
            ZalteLix.getInstance().openEvaluationSystem(msg);
        }

        /// <summary>
        /// 成就系统
        /// </summary>
        public void OpenAchievementSystem()
        {
            AchievementParams param = new AchievementParams();
            param.type="1";
            param.achievementId="asdfjslasfj";
            param.achievementFinishPercent="100";
            param.achievementScore="60";
            ZalteLix.getInstance().openAchievementSystem(param);
        }

        /// <summary>
        /// 绑定账号
        /// </summary>
        public void BindAccount()
        {
            int type = 13;
            ZalteLix.getInstance().bindAccount(type);
        }

        /// <summary>
        /// 解绑账号
        /// </summary>
        public void UnBindAccount()
        {
            int type = 13;
            ZalteLix.getInstance().unBindAccount(type);
        }


        public void UpdateAccSuccess()
        {
            ZalteLix.getInstance().updateAccSuccess();
        }

        //分享图片
        public void SocialPicMesPlugin()
        {
            // The share methods differ only in the code they set and in which SocialParams fields
            // they fill. Fields that a method does not set keep their defaults when JsonUtility
            // serializes the object.
            SocialParams param = new SocialParams();
            param.code = 11;
            param.photoPath = "http://images.example/share/picture.png";
            param.title = "分享";
            param.url = "http://share.example/share/index.html";
            param.desc = "来玩游戏吧";
            ZalteLix.getInstance().socialPlugin(param);
        }

        //分享链接
        public void SocialLinkMesPlugin()
        {
            SocialParams param = new SocialParams();
            param.code = 4;
            param.url = "http://share.example/share/index.html";
            ZalteLix.getInstance().socialPlugin(param);
        }

        //Fb分享图片
        public void SocialFbPicPlugin(string photoPath)
        {
            // Only the code and the caller's photoPath are set, and the path string is forwarded
            // unchanged.
            SocialParams param = new SocialParams();
            param.code = 6;
            param.photoPath = photoPath;
            ZalteLix.getInstance().socialPlugin(param);
        }

        //分享邀请
        public void SocialInvite()
        {
            SocialParams param = new SocialParams();
            param.code = 8;
            param.title = "加入我们吧";
            param.desc = "加入我们吧";
            ZalteLix.getInstance().socialPlugin(param);
        }

        //Fb分享链接
        public void SocialFbLinkPlugin()
        {
            SocialParams param = new SocialParams();
            param.code = 7;
            param.url = "http://share.example/share/index.html";
            ZalteLix.getInstance().socialPlugin(param);
        }

        public void BackPressed()
        {
            ZalteLix.getInstance().backPressed();
        }

        public void DoSetFloatVisible()
        {
            string msg = "1";
            ZalteLix.getInstance().doSetFloatVisible(msg);
        }

        public void GetConfigData()
        {
            ZalteLix.getInstance().getConfigData();
        }

        public void RegisterPush(string openId)
        {
            ZalteLix.getInstance().registerPush(openId);
        }

        public void StartScreenShotListen()
        {
            ZalteLix.getInstance().startScreenShotListen();
        }

        public void StopScreenShotListen()
        {
            ZalteLix.getInstance().stopScreenShotListen();
        }

        // ----------------- 获取登录的数据 -----------------

        public string GetChannelId()
        {
            // Each login getter below returns string.Empty while _loginResult is null, that is,
            // before any login-success callback. After one has arrived it returns the stored field
            // as it is.
            return _loginResult != null ? _loginResult.channelId : string.Empty;
        }

        public string GetChannelPackageId()
        {
            // packageId is converted to text with ToString, so no stored login gives "", not a
            // text form of a default value.
            return _loginResult != null ? _loginResult.packageId.ToString() : string.Empty;
        }

        public string GetUserId()
        {
            return _loginResult != null ? _loginResult.userId : string.Empty;
        }

        public string GetAppId()
        {
            // appId is converted with ToString in the same way; an appId of 42 is returned as
            // "42".
            return _loginResult != null ? _loginResult.appId.ToString() : string.Empty;
        }

        public string GetLoginToken()
        {
            return _loginResult != null ? _loginResult.token : string.Empty;
        }

        public string GetLoginExInfo()
        {
            return _loginResult != null ? _loginResult.exInfo : string.Empty;
        }

        public string GetChannelName()
        {
            return _loginResult != null ? _loginResult.channelName : string.Empty;
        }

        public string GetThirdAppId()
        {
            return _loginResult != null ? _loginResult.thirdAppId : string.Empty;
        }

        public string GetSDKVersion()
        {
            return _loginResult != null ? _loginResult.sdkVersion : string.Empty;
        }

        public string GetLoginWay()
        {
            // type is turned into text here, so with no stored login the caller gets "", not "0".
            // An empty string therefore means "not logged in", not "login way 0".
            return _loginResult != null ? _loginResult.type.ToString() : string.Empty;
        }

        public System.Collections.Generic.List<string> GetBindAccArray()
        {
            // Unlike the string getters, this one returns null, not an empty list, when no login
            // is stored. Callers must check for null before iterating.
            return _loginResult != null ? _loginResult.bindAccArray : null;
        }

        /// <summary>
        /// 获取设备型号
        /// </summary>
        /// <returns></returns>
        public string GetDeviceModel()
        {
            // The device getters need both the login result and its deviceInfo; if either is null
            // the result is string.Empty.
            return _loginResult != null && _loginResult.deviceInfo != null ? _loginResult.deviceInfo.model : string.Empty;
        }

        /// <summary>
        /// 获取操作系统
        /// </summary>
        /// <returns></returns>
        public string GetDeviceOperatorOS()
        {
            return _loginResult != null && _loginResult.deviceInfo != null ? _loginResult.deviceInfo.operatorOs : string.Empty;
        }

        /// <summary>
        /// 获取mac地址
        /// </summary>
        /// <returns></returns>
        public string GetDeviceLocalMac()
        {
            return _loginResult != null && _loginResult.deviceInfo != null ? _loginResult.deviceInfo.localMac : string.Empty;
        }
        /// <summary>
        /// 获取安卓id
        /// </summary>
        /// <returns></returns>
        public string GetDeviceAndroidID()
        {
            return _loginResult != null && _loginResult.deviceInfo != null ? _loginResult.deviceInfo.androidId : string.Empty;
        }

        #region IM接口
        /// <summary>
        /// These voice methods only pass through to ZalteLix; their results come back through the
        /// voice callbacks further down.
        /// </summary>
        public void initVoice()
        {
            ZalteLix.getInstance().initVoice();
        }

        public void voiceLogin(string userId, string password, string token)
        {
            ZalteLix.getInstance().voiceLogin(userId, password, token);
        }

        public void voiceLogout()
        {
            ZalteLix.getInstance().voiceLogout();
        }

        //开始录音
        public void startRecordAudio(string chatRoomId,int type)
        {
            ZalteLix.getInstance().startRecordAudio(chatRoomId, type);
        }

        //结束录音并发送音频文件
        public void stopAndSendAudio(string extraText)
        {
            ZalteLix.getInstance().stopAndSendAudio(extraText);
        }

        //下载音频文件
        public void downloadVoice(long msgId, string savePath)
        {
            ZalteLix.getInstance().downloadVoice(msgId,savePath);
        }
        /// <summary>
        /// 播放音频文件
        /// </summary>
        /// <param name="audioPath"></param>
        public void startPlayAudio(string audioPath)
        {
            ZalteLix.getInstance().startPlayAudio(audioPath);
        }

        /// <summary>
        /// 停止播放音频文件
        /// </summary>
        public void stopPlayAudio()
        {
            ZalteLix.getInstance().stopPlayAudio();
        }

        //加入聊天室
        public void joinChatRoom(string chatRoomId)
        {
            ZalteLix.getInstance().joinChatRoom(chatRoomId);
        }

        //离开聊天室
        public void leaveChatRoom(string chatRoomId)
        {
            ZalteLix.getInstance().leaveChatRoom(chatRoomId);
        }
        #endregion

        #region ZalteLixListener方法中的回调方法
        public override void initSuccess()
        {
            // No payload comes with this callback, so it goes straight to SDKManager.
            SDKManager.Instance.OnInitSuccess();
        }

        public override void initFail(string result)
        {
            // Each *Fail handler in this region parses its payload as FailCallBackResult and hands
            // type, errorCode and errorMsg to OnFail, tagged with an SDKFailType for the feature.
            // Fields missing from the JSON keep their C# defaults. Malformed JSON makes
            // JsonUtility throw, and OnFail is then not reached.
            var temp = JsonUtility.FromJson<FailCallBackResult>(result);
            SDKManager.Instance.OnFail(SDKFailType.Init, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void backPressedCallback(string code)
        {
        }

        public override void bindFail(string bindFailResult)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(bindFailResult);
            SDKManager.Instance.OnFail(SDKFailType.Binding, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void bindSuccess(string bindSuccessResult)
        {
            BindAccResult result = JsonUtility.FromJson<BindAccResult>(bindSuccessResult);
        }

        public override void configDataCallBack(string configData)
        {
            ConfigResult result = JsonUtility.FromJson<ConfigResult>(configData);
        }

        public override void doSwitch(string switchFlag)
        {
            // The switch flag is forwarded as the raw string; it is not parsed here.
            SDKManager.Instance.OnSwitch(switchFlag);
        }

        public override void onAutoLoginFail(string loginFailResult)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(loginFailResult);
            SDKManager.Instance.OnFail(SDKFailType.AutoLogin, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void onAutoLoginSuccess(string loginSuccessResult)
        {
            LoginResult result = JsonUtility.FromJson<LoginResult>(loginSuccessResult);
            // _loginResult is stored before OnAutoLoginFinish runs, so that handler can already
            // read GetUserId, GetLoginToken and the other getters. Swapping these two lines would
            // let it see the previous login or nothing.
            _loginResult = result;
            SDKManager.Instance.OnAutoLoginFinish();

        }

        public override void onShowLoginFail(string loginFailResult)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(loginFailResult);
            SDKManager.Instance.OnFail(SDKFailType.Login, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void onShowLoginSuccess(string loginSuccessResult)
        {
            LoginResult result = JsonUtility.FromJson<LoginResult>(loginSuccessResult);
            // This shares the same field as auto login, so whichever success callback arrived last
            // decides what the getters return.
            _loginResult = result;
            SDKManager.Instance.OnLoginFinish();
        }

        public override void openAchievementSystemBack(string result)
        {
            // This callback, like the customer service, evaluation, personal center and push
            // callbacks below, parses its payload as FailCallBackResult and reports it through
            // OnFail under its own SDKFailType.
            var temp = JsonUtility.FromJson<FailCallBackResult>(result);
            SDKManager.Instance.OnFail(SDKFailType.Achievement, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void openCustomerServiceBack(string result)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(result);
            SDKManager.Instance.OnFail(SDKFailType.CustomerService, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void openEvaluationSystemBack(string result)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(result);
            SDKManager.Instance.OnFail(SDKFailType.Evaluation, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void openPersonalCenterBack(string openPersonalCenterResult)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(openPersonalCenterResult);
            SDKManager.Instance.OnFail(SDKFailType.PersonalCenter, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void payCancel()
        {
            // payCancel carries no payload, so it goes straight to SDKManager.
            SDKManager.Instance.OnPayCancel();
        }

        public override void payFail(string result)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(result);
            SDKManager.Instance.OnFail(SDKFailType.Pay, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void paySuccess(string payType)
        {
            // The payType string reaches SDKManager unparsed.
            SDKManager.Instance.OnPaySuccess(payType);
        }

        public override void registerPushCallBack(string result)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(result);
            SDKManager.Instance.OnFail(SDKFailType.Push, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void socialFail(string socialFailResult)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(socialFailResult);
            SDKManager.Instance.OnFail(SDKFailType.Social, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void socialSuccess(string socialCode)
        {
            SDKManager.Instance.OnSocialFbPicSuccess();
        }

        public override void unBindFail(string unBindFailResult)
        {
            var temp = JsonUtility.FromJson<FailCallBackResult>(unBindFailResult);
            // Unbind failures are tagged as Binding.
            SDKManager.Instance.OnFail(SDKFailType.Binding, temp.type, temp.errorCode, temp.errorMsg);
        }

        public override void unBindSuccess(string unBindSuccessResult)
        {
            BindAccResult result = JsonUtility.FromJson<BindAccResult>(unBindSuccessResult);
        }

        public override void exInfoBack(string msg)
        {
        }

        public override void localGoodsCallback(string msg)
        {
        }

        public override void getScreenShotPathCallBack(string path)
        {
            // The screenshot path is forwarded unchanged.
            SDKManager.Instance.OnGetScreenShotPathCallBack(path);
        }

        public override void dataCallBack(string values)
        {
            // The raw values are logged before forwarding, so the full payload appears in the
            // device log.
            Debug.Log("------------翻译：" + values);
            SDKManager.Instance.TranslateDataCallBack(values);
        }


        public override void receiveVoiceMsg(string msg)
        {
            // The parsed VoiceMsg object, not the raw string, is handed to SDKManager.
            VoiceMsg voiceMsg = JsonUtility.FromJson<VoiceMsg>(msg);
            SDKManager.Instance.ReceiveVoiceMsg(voiceMsg);
        }

        public override void onSendAudioMessageCallBack(string result)
        {
            SendAudioMessageResult sendAudioMessageResult = JsonUtility.FromJson<SendAudioMessageResult>(result);
            // Only errorcode 0 counts as sent; any other number reports a failure. JsonUtility
            // leaves absent fields at 0, so a payload without errorcode is treated as success.
            if (sendAudioMessageResult.errorcode == 0)
            {
                SDKManager.Instance.OnSendAudioMessageSuccessCallBack();
            }
            else
            {
                SDKManager.Instance.OnSendAudioMessageFailureCallBack();
            }
        }

        public override void onDownloadCallBack(string result)
        {
            VoiceDownloadResult voiceDownloadResult = JsonUtility.FromJson<VoiceDownloadResult>(result);
            // msgId and savePath come from the top level of the payload, while the audio duration
            // comes from the nested messageBody.mAudioTime.
            SDKManager.Instance.OnDownloadCallBack(
                voiceDownloadResult.msgId, 
                voiceDownloadResult.savePath, 
                voiceDownloadResult.messageBody.mAudioTime);
        }

        public override void voiceLoginCallback(string result)
        {
            VoiceLoginResult voiceLoginResult = JsonUtility.FromJson<VoiceLoginResult>(result);
            // This class uses errorCode, while SendAudioMessageResult uses errorcode. JsonUtility
            // matches field names exactly, so each payload must use the key its own class
            // declares. Zero means success and anything else means failure.
            if (voiceLoginResult.errorCode==0)
            {
                SDKManager.Instance.VoiceLoginSuccessCallback();
            }
            else
            {
                SDKManager.Instance.VoiceLoginFailureCallback();
            }
        }

        public override void voiceLogoutCallback(string msg)
        {
            // The logout message is forwarded as the raw string.
            SDKManager.Instance.VoiceLogoutCallback(msg);
        }
        #endregion
    }
}
