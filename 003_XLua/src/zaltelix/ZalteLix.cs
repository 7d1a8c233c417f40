/*
 * Wraps a Java plugin object, reached through Unity's AndroidJavaObject, so game code can call it
 * by method name. ZalteLix is a lazily created singleton, and setListener must run first. That
 * call stores the listener and gets the plugin object from the Java class's static GetInstance,
 * passing the listener GameObject's name. Each request method then calls the Java method of the
 * same name, serializing a params object to JSON with JsonUtility where one is given. While the
 * plugin object is null, a request is only logged and then dropped. ZalteLixListener is the
 * abstract MonoBehaviour a receiver must subclass, with one method per plugin callback.
 */
using UnityEngine;

namespace zaltelix
{
    /// <summary>
    /// A plain C# class rather than a component, so Unity never calls into it by itself. The only
    /// Unity object it refers to is the registered listener.
    /// </summary>
    public class ZalteLix
    {
        /// <summary>
        /// Created on the first getInstance call and kept afterwards; nothing here resets it.
        /// </summary>
        private static ZalteLix _instance;
        /// <summary>
        /// Public and set by setListener. The plugin receives only this listener's GameObject name,
        /// not the reference itself.
        /// </summary>
        public ZalteLixListener listener;
        /// <summary>
        /// Null until setListener has run. Every request method tests it and drops the call when it
        /// is null.
        /// </summary>
        public AndroidJavaObject pluginObject;
        /// <summary>
        /// Fully qualified Java class name, read only inside setListener. Changing it after that
        /// call does not affect the plugin object already obtained.
        /// </summary>
        public string className = "com.valtara.Plugin.UnityPluginClass";

        /// <summary>
        /// The private constructor means instances can only come from getInstance.
        /// </summary>
        private ZalteLix()
        {
        }

        /// <summary>
        /// Returns the same object on every call after the first.
        /// </summary>
        public static ZalteLix getInstance()
        {
            if (_instance == null)
            {
                _instance = new ZalteLix();
            }
            return _instance;
        }

        public void setListener(ZalteLixListener listener)
        {
            this.listener = listener;
            // Reading gameObject.name dereferences the listener, so passing null throws before any
            // Java call is made. The name is the only way the listener is identified to the
            // plugin.
            var gameObjectName = this.listener.gameObject.name;
            AndroidJavaClass cls = new AndroidJavaClass(className);
            // Calling setListener again replaces both the listener and the plugin object with a
            // new GetInstance result for the new name.
            pluginObject = cls.CallStatic<AndroidJavaObject>("GetInstance", gameObjectName);
        }

        private void Start()
        {
        }
        /// <summary>
        /// 初始化接口
        /// </summary>
        public void initSDK()
        {
            // Requests made before setListener are not queued. They are logged here and lost, so
            // they have to be repeated after registration.
            if (pluginObject != null)
            {
                pluginObject.Call("initSDK");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }
        /// <summary>
        /// 一键登录
        /// </summary>
        public void autoLogin()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("autoLogin");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        /// <summary>
        /// 登录弹窗登录
        /// </summary>
        /// <param name="type">登录方式：账号 = 0,游客 = 2</param>
        public void showLogin(int type)
        {
            if (pluginObject != null)
            {
                // The int is boxed in the argument array, and AndroidJavaObject.Call uses the
                // argument types to pick the Java method, here one taking an int.
                pluginObject.Call("showLogin", new object[] { type });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void switchListener()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("switchListener");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        /// <summary>
        /// 游戏事件
        /// </summary>
        public void gameEvent(SubmitExtraDataParams extraParam, string exInfo = "")
        {

            // The exInfo argument is sent separately from the serialized params, and
            // MelriLiaManager always leaves it at its empty default even though it sets
            // extraParam.exInfo.
            var json = JsonUtility.ToJson(extraParam);
            // Here and in pay, openCustomerService, openAchievementSystem and socialPlugin, the
            // JSON is built before the null check, so serialization still happens when the request
            // is then dropped.
            if (pluginObject != null)
            {
                pluginObject.Call("gameEvent", new object[] { json, exInfo });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }

        }

        public void registerPush(string openId)
        {
            if (pluginObject != null)
            {
                pluginObject.Call("registerPush", new object[] { openId });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        /// <summary>
        /// 打开个人中心
        /// </summary>
        public void openPersonalCenter(string json_msg)
        {
            if (pluginObject != null)
            {
                pluginObject.Call("openPersonalCenter", new object[] { json_msg });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }

        }

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="payParam"></param>
        public void pay(PayParams payParam)
        {
            // ToJson writes only public or [SerializeField] fields of serializable types;
            // properties never reach the JSON.
            var json = JsonUtility.ToJson(payParam);
            if (pluginObject != null)
            {
                pluginObject.Call("pay", new object[] { json });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        /// <summary>
        /// 打开客服
        /// </summary>
        /// <param name="param"></param>
        public void openCustomerService(CustomerServiceParam param)
        {
            var json = JsonUtility.ToJson(param);
            if (pluginObject != null)
            {
                pluginObject.Call("openCustomerService", new object[] { json });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }


        /// <summary>
        /// 评价系统
        /// </summary>
        public void openEvaluationSystem(string json_msg)
        {
            if (pluginObject != null)
            {
                pluginObject.Call("openEvaluationSystem", new object[] { json_msg });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void openAchievementSystem(AchievementParams param)
        {
            var json = JsonUtility.ToJson(param);
            if (pluginObject != null)
            {
                pluginObject.Call("openAchievementSystem", new object[] { json });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        /// <summary>
        /// 绑定账号
        /// </summary>
        public void bindAccount(int type)
        {
            if (pluginObject != null)
            {
                // The account type is passed as an int argument, in the same way as showLogin's
                // type.
                pluginObject.Call("bindAccount", new object[] { type });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        /// <summary>
        /// 解绑账号
        /// </summary>
        public void unBindAccount(int type)
        {
            if (pluginObject != null)
            {
                pluginObject.Call("unBindAccount", new object[] { type });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void socialPlugin(SocialParams socialParam)
        {
            var json = JsonUtility.ToJson(socialParam);
            if (pluginObject != null)
            {
                pluginObject.Call("socialPlugin", new object[] { json });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void doSetFloatVisible(string flag)
        {
            if (pluginObject != null)
            {
                // The flag is sent as a string, not as a bool or int, so the Java method must take
                // a string.
                pluginObject.Call("doSetFloatVisible", new object[] { flag });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void getConfigData()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("getConfigData");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void updateAccSuccess()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("updateAccSuccess");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void backPressed()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("backPressed");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void startScreenShotListen()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("startScreenShotListen");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void stopScreenShotListen()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("stopScreenShotListen");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void initAdsVideoSDK()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("initAdsVideoSDK");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        public void showAdsVideo(string adId)
        {
            if (pluginObject != null)
            {
                // The ad id is forwarded unchanged as a single string argument.
                pluginObject.Call("showAdsVideo", new object[] { adId });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }


        public void getData(string key)
        {
            if (pluginObject != null)
            {
                // The key is sent as one string argument.
                pluginObject.Call("getData", new object[] { key });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        #region 增加IM相关接口
        //初始化IM
        public void initVoice()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("initVoice");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        //IM登录
        public void voiceLogin(string userId,string password,string token)
        {
            if (pluginObject!=null)
            {
                // The three strings go as separate Java arguments in this order, so the Java
                // method must take (userId, password, token).
                pluginObject.Call("voiceLogin",new object[] { userId, password, token });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        //IM登出
        public void voiceLogout()
        {
            if (pluginObject!=null)
            {
                pluginObject.Call("voiceLogout");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        //下载音频文件
        public void downloadVoice(long msgId, string savePath)
        {
            if (pluginObject!=null)
            {
                // msgId is a C# long, so the Java method is looked up with a long first parameter
                // and a string second parameter.
                pluginObject.Call("downloadVoice",new object[] { msgId, savePath });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        //开始录音
        public void startRecordAudio(string chatRoomId, int type)
        {
            if (pluginObject!=null)
            {
                // The chat room id comes first, then the int type, boxed like the other int
                // arguments.
                pluginObject.Call("startRecordAudio",new object[] { chatRoomId, type });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        //结束录音并发送音频文件
        public void stopAndSendAudio(string extraText)
        {
            if (pluginObject!=null)
            {
                // extraText is the only argument; the recording itself is not passed from here.
                pluginObject.Call("stopAndSendAudio",new object[] { extraText });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        //结束录音，取消发送
        public void cancelRecordAudio()
        {
            if (pluginObject!=null)
            {
                pluginObject.Call("cancelRecordAudio");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        /// <summary>
        /// 播放音频文件
        /// </summary>
        /// <param name="audioPath"></param>
        public void startPlayAudio(string audioPath)
        {
            if (pluginObject != null)
            {
                pluginObject.Call("startPlayAudio", new object[] { audioPath });
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        /// <summary>
        /// 停止播放音频文件
        /// </summary>
        public void stopPlayAudio()
        {
            if (pluginObject != null)
            {
                pluginObject.Call("stopPlayAudio");
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        //加入聊天室
        public void joinChatRoom(string chatRoomId)
        {
            if (pluginObject!=null)
            {
                pluginObject.Call("joinChatRoom",new object[] { chatRoomId});
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }

        //离开聊天室
        public void leaveChatRoom(string chatRoomId)
        {
            if (pluginObject!=null)
            {
                pluginObject.Call("leaveChatRoom",new object[] { chatRoomId});
            }
            else
            {
                Debug.Log("pluginObject is null,no call setListener");
            }
        }
        #endregion
    }

    /// <summary>
    /// Being a MonoBehaviour, an implementation must be added to a GameObject with AddComponent,
    /// and that object's name is what setListener reports to the plugin. Every abstract method must
    /// be overridden, even those a subclass ignores; MelriLiaManager does this with empty
    /// overrides.
    /// </summary>
    public abstract class ZalteLixListener : MonoBehaviour
    {
        /// <summary>
        /// Auto login and popup login each have a success and a fail callback. All four take a
        /// string payload that MelriLiaManager parses as JSON.
        /// </summary>
        public abstract void onAutoLoginSuccess(string loginSuccessResult);

        public abstract void onAutoLoginFail(string loginFailResult);

        public abstract void onShowLoginSuccess(string loginSuccessResult);

        public abstract void onShowLoginFail(string loginFailResult);

        public abstract void doSwitch(string switchFlag);

        public abstract void openPersonalCenterBack(string openPersonalCenterResult);

        /// <summary>
        /// paySuccess receives a pay type string, payFail a result string, and payCancel nothing.
        /// </summary>
        public abstract void paySuccess(string payType);

        public abstract void payFail(string result);

        public abstract void payCancel();

        public abstract void openCustomerServiceBack(string result);

        public abstract void openEvaluationSystemBack(string result);

        public abstract void openAchievementSystemBack(string result);

        public abstract void bindSuccess(string bindSuccessResult);

        public abstract void bindFail(string bindFailResult);

        public abstract void unBindSuccess(string unBindSuccessResult);

        public abstract void unBindFail(string unBindFailResult);

        public abstract void socialSuccess(string socialCode);

        public abstract void socialFail(string socialFailResult);

        public abstract void configDataCallBack(string configData);

        public abstract void backPressedCallback(string code);

        public abstract void registerPushCallBack(string result);

        /// <summary>
        /// initSuccess and payCancel are the only callbacks declared without a parameter.
        /// </summary>
        public abstract void initSuccess();

        public abstract void initFail(string result);

        public abstract void exInfoBack(string msg);

        public abstract void localGoodsCallback(string msg);

        public abstract void getScreenShotPathCallBack(string path);

        public abstract void dataCallBack(string values);


        //接受到消息
        public abstract void receiveVoiceMsg(string msg);

        //发送音频文件
        public abstract void onSendAudioMessageCallBack(string msg);

        //音频下载
        public abstract void onDownloadCallBack(string msg);

        //im登录
        public abstract void voiceLoginCallback(string msg);

        //im登出
        public abstract void voiceLogoutCallback(string msg);
    }

}
