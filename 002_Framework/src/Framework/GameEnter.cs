/*
 * Boots the client. Two static hooks run before and after the first scene loads; they set up the
 * native entry, logging, screen sleep, frame rate, the camera module and a low-memory log. The
 * GameEnter component's Awake then decides whether to start ScriptSystem.Boot. Start keeps the
 * first instance across scene loads; later copies are destroyed in Awake or hidden in Start. Each
 * frame the component pumps the network client, records touches, measures FPS and lets the A and B
 * keys fire the device home action. Pause and quit notifications go to registered listeners and
 * the network client, and EditorMessage collects error text only in editor builds.
 */
using System;
using Norribex;
using UnityEngine;
using Cinemachine;
using System.Diagnostics;

namespace Framework
{

    /// <summary>
    /// 游戏入口
    /// </summary>
    public class GameEnter : MonoBehaviour
    {
        /// <summary>
        /// 是否载入
        /// </summary>
        private static bool _is_initialize;

        /// <summary>
        /// 暂停事件
        /// </summary>
        private static Action<bool> _onPayse;

        /// <summary>
        /// 是否注册了触屏事件
        /// </summary>
        public static bool IsTouchScreen;

        /// <summary>
        /// 是否进行存储
        /// </summary>
        public static bool IsSavingModel;

        // FPS 统计
        private static float _update_show_delta_time = 1f;
        /// <summary>
        /// Start of the current FPS window in real seconds; a save-mode reset sets it to zero, so
        /// the next window counts from startup.
        /// </summary>
        private static float _last_update_show_time;
        /// <summary>
        /// Frames counted since the current window began.
        /// </summary>
        private static int _frame_update;
        /// <summary>
        /// Last computed frames per second; held at zero while IsSavingModel is set.
        /// </summary>
        public static int FPS;

        /// <summary>
        /// 系统初始化（在资源加载之前）
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static void PreInitialize()
        {
            // BeforeSceneLoad runs ahead of the first scene's Awake calls, so the native entry and
            // log state are ready for every component that wakes.
            NorribexEntry.Initialize();
            Develop.UpdateRunTimeLogState();

            // Keeps the screen from dimming for the whole session.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            DalvivikOption.Instance.SetDefaultFrame();
        }

        /// <summary>
        /// 系统初始化（在资源加载之后）
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        public static void Initialize()
        {
            // 相机初始化相关
            CinemachineCore.InitializeModule();

            // The handler only logs; no memory is released here.
            Application.lowMemory += OnLowMemory;
        }

        private static void OnLowMemory()
        {
            Develop.LogError("Low memory warning!");
        }

        /// <summary>
        /// 入口初始化
        /// </summary>
        void Awake()
        {
            // A boot has already happened, so this extra copy removes its whole GameObject and
            // skips all of the setup below.
            if (ScriptSystem.IsInitialized)
            {
                Destroy(this.gameObject);
                return;
            }

            // 添加收集错误组件。必须保证先于ScriptSystem.Boot调用。
            this.gameObject.AddComponent<BuglyInit>();

            // Runs before the OBB check and the boot, so on a first start the external directory
            // is cleared even when the app then redirects to the store.
            if (Deploy.IsFirstInitial())
            {
                Deploy.DeleteExternDir();
            }

            // When the data path is not an .obb, the component opens the store page and returns,
            // so ScriptSystem.Boot never starts in that run.
            if (!CheckOBB())
            {
                JumpGooglePlay();
                return;
            }

            _Launch();
        }

        /// <summary>
        /// 检查路径确认是否从googleplay 下载
        /// </summary>
        /// <returns></returns>
        bool CheckOBB()
        {
            // The comparison ignores case, so a path ending in .OBB also passes.
            return Application.dataPath.EndsWith(".obb", StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// 打开googleplay 链接
        /// </summary>
        void JumpGooglePlay()
        {
            string appid = Application.identifier;
            // The details address is built from the application identifier, so it points at this
            // app's own listing.
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + appid);
        }

        /// <summary>
        /// 启动系统
        /// </summary>
        static void _Launch()
        {
            // Static, so it needs no instance of this component; the boot coroutine is started
            // through Main.
            Main.StartCoroutine(ScriptSystem.Boot());
        }

        void OnApplicationQuit()
        {
            // The finally block ends the network connection even if OnQuit throws.
            try
            {
                ScriptSystem.OnQuit();
            }
            finally
            {
                GlobalClient.NetworkClient.EndConnect();
            }
        }

        /// <summary>
        /// 添加前后台切换响应
        /// </summary>
        /// <param name="action"></param>
        public static void AddPauseAction(Action<bool> action)
        {
            // Listeners combine into one multicast delegate; adding the same listener twice makes
            // it run twice on each pause change.
            _onPayse += action;
        }

        /// <summary>
        /// 取消前后台切换响应
        /// </summary>
        /// <param name="action"></param>
        public static void RemovePauseAction(Action<bool> action)
        {
            // Removes one occurrence; removing a listener that was never added leaves the delegate
            // unchanged.
            _onPayse -= action;
        }

        /// <summary>
        /// pause is true when the app goes to the background and false when it returns; the device
        /// home action runs before the registered listeners.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            // android 
            if (NetworkClientProcess.Instance.DeviceHomeAction != null)
            {
                NetworkClientProcess.Instance.DeviceHomeAction.Invoke(pause);
            }

            if (_onPayse != null) { _onPayse(pause); }
        }

        void Start()
        {
            // A later instance that reaches Start is also kept across loads, but it is deactivated
            // and hidden from the hierarchy, so only the first instance runs Update.
            if (_is_initialize)
            {
                DontDestroyOnLoad(this.gameObject);
                this.gameObject.SetActive(false);
                this.gameObject.hideFlags = HideFlags.HideInHierarchy;
                return;
            }
            _is_initialize = true;
            DontDestroyOnLoad(this.gameObject);
        }

        // Update is called once per frame
        void Update()
        {
            // networkline client update
            GlobalClient.NetworkClient.Update();
            NetworkClientProcess.Instance.Update();

            // 输入
            if (Input.GetMouseButton(0))
            {
                // Set on any frame with the primary button held; nothing in this class clears it.
                IsTouchScreen = true;
                if (IsSavingModel)
                {
                    // Touches are forwarded to ScriptSystem only while IsSavingModel is set.
                    ScriptSystem.TouchScreen();
                }
            }
            if (!IsSavingModel)
            {
                // Update FPS when not saving model.
                _update_FPS();
            }
            else
            {
                // Save mode resets the counters. With the window start at zero, the first frame
                // afterwards closes a window that spans all time since startup: at 100 s, FPS
                // becomes (int)(1 / 100) = 0, and then normal one-second windows resume.
                _last_update_show_time = 0;
                _frame_update = 0;
                FPS = 0;
            }

            // The A and B keys invoke the device home action with true and false, the same values
            // OnApplicationPause passes on a background or foreground switch.
            if (Input.GetKeyDown(KeyCode.A))
            {
                if (NetworkClientProcess.Instance.DeviceHomeAction != null)
                {
                    NetworkClientProcess.Instance.DeviceHomeAction.Invoke(true);
                }
            }
            if (Input.GetKeyDown(KeyCode.B))
            {
                if (NetworkClientProcess.Instance.DeviceHomeAction != null)
                {
                    NetworkClientProcess.Instance.DeviceHomeAction.Invoke(false);
                }
            }
        }

        void OnDestroy()
        {

        }

        /// <summary>
        /// 更新FPS
        /// </summary>
        private static void _update_FPS()
        {
            _frame_update += 1;
            if (Time.realtimeSinceStartup - _last_update_show_time >= _update_show_delta_time)
            {
                // Frames are divided by the real seconds elapsed and truncated: 58 frames over
                // 1.02 s gives 56. realtimeSinceStartup keeps the count independent of timeScale.
                FPS = (int)(_frame_update / (Time.realtimeSinceStartup - _last_update_show_time));
                _frame_update = 0;
                _last_update_show_time = Time.realtimeSinceStartup;
            }
        }
    }


    /// <summary>
    /// 编辑器消息
    /// </summary>
    public static class EditorMessage
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        private static readonly System.Text.StringBuilder _string_builder = new System.Text.StringBuilder();

        /// <summary>
        /// 关闭时间
        /// </summary>
        private static float _close_time;

        /// <summary>
        /// 当出错时触发
        /// </summary>
        /// <param name="error"></param>
        [Conditional("UNITY_EDITOR")]
        public static void OnError(string error)
        {
            // The Conditional attribute removes calls from non-editor builds. Errors accumulate in
            // one builder, and each call pushes the close time to 15 s after the current game
            // time.
            _string_builder.AppendLine(error);
            _close_time = UnityEngine.Time.time + 15f;
        }

    }

}
