/*
 * Drives the GCloud Dolphin update service and manages the program and resource version strings
 * used around an update. A lazily created singleton holds the update manager: StartUpdate creates
 * and starts it, Update must be called regularly to drive it, and ExitUpdate or StopUpdate ends
 * it. Version numbers come from text assets built into the app, overridden by text files under
 * Deploy.ExternDir that the Write methods create. Initialize passes an id and key to GCloud. On
 * Android, InstallApk hands an APK path to a Java helper.
 */
using System.IO;
using GCloud;
using GCloud.Core;
using GCloud.Dolphin;
using UnityEngine;

namespace GCloudUpdate
{
    public class GCloudManager
    {
        private static GCloudManager _instance;

        #region NETE

        private DolphinFactory _factory;

        private DolphinMgrInterface _mgr;

        /// <summary>
        /// Set by ExitUpdate and acted on during the next Update, which stops the service and
        /// resets all state.
        /// </summary>
        private bool _exit_update;

        /// <summary>
        /// 出包程序生成的内部版本号
        /// 作为更新前的程序版本号
        /// </summary>
        public static string PROGRAM_VERSION
        {
            get
            {
                TextAsset ver_asset = (TextAsset)Resources.Load("AppVersion");
                if (null == ver_asset)
                {
                    return "0.0.0.0";
                }
                return ver_asset.text;
            }
        }

        /// <summary>
        /// 用文本替代内部版本号
        /// 作为更新后的程序版本号
        /// </summary>
        public static string PROGRAM_TXT_VERSION
        {
            get
            {
                // Returns an empty string, not a default version, when the external file has not
                // been written yet.
                if (File.Exists(Framework.Deploy.ExternDir + "AppVersion.txt"))
                {
                    return File.ReadAllText(Framework.Deploy.ExternDir + "AppVersion.txt");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 用PC的保存的资源版本号
        /// 替代真正的资源版本号
        /// 作为更新前的资源版本号
        /// </summary>
        /// <value>The source version.</value>
        public static string SOURCE_VERSION
        {
            get
            {
                // The external file takes priority, so after WriteResVersion this returns the
                // written version instead of the built-in one.
                if (File.Exists(Framework.Deploy.ExternDir + "ResVersion.txt"))
                {
                    return File.ReadAllText(Framework.Deploy.ExternDir + "ResVersion.txt");
                }
                TextAsset ver_asset = (TextAsset)Resources.Load("ResVersion");
                if (null == ver_asset)
                {
                    return "0.0.0.0";
                }
                return ver_asset.text;
            }
        }

        /// <summary>
        /// 用PC的保存的资源版本号
        /// 替代真正的资源版本号
        /// 用于业务底层资源更新后的，资源版本写入
        /// </summary>
        public static void WriteResVersion(string res_ver)
        {
            string write_path = Framework.Deploy.ExternDir + "ResVersion.txt";
            // The directory path is created first, so the write does not depend on the folder
            // already existing.
            Norribex.PathUtil.MakeAllDirectory(write_path, true);
            Framework.Deploy.WriteBuildNo(write_path, res_ver);
        }

        /// <summary>
        /// 根据新的资源包版本号更新程序内部文本版本号
        /// 用于业务底层资源更新后的，app version 覆盖
        /// </summary>
        public static void WriteAppVersion()
        {
            string write_path = Framework.Deploy.ExternDir + "AppVersion.txt";
            Norribex.PathUtil.MakeAllDirectory(write_path, true);
            // Copies the built-in version into the external file, so PROGRAM_TXT_VERSION then
            // equals PROGRAM_VERSION.
            File.WriteAllText(write_path, PROGRAM_VERSION);
        }

        /// <summary>
        /// 返回单例
        /// </summary>
        public static GCloudManager Instance
        {
            get
            {
                if (null != _instance)
                {
                    return _instance;
                }
                // Created lazily on first access.
                _instance = new GCloudManager();
                return _instance;
            }
        }

        /// <summary>
        /// 获取状态
        /// </summary>
        public bool IsUpdating { get; private set; }

        /// <summary>
        /// 驱动
        /// </summary>
        public void Update()
        {
            if (IsUpdating && _mgr != null)
            {
                _mgr.DriveUpdateService();
            }
            // When an exit was requested, the service is still driven once in the same call before
            // it is stopped.
            if (_exit_update && IsUpdating && _mgr != null)
            {
                _mgr.StopUpdateService();
                _ResetParam();
            }
        }

        /// <summary>
        /// 外围退出
        /// </summary>
        public void ExitUpdate()
        {
            _exit_update = true;
        }

        /// <summary>
        /// 获取当前下载速度
        /// </summary>
        public uint GetCurrentDownSpeed()
        {
            if (IsUpdating && _mgr != null)
            {
                return _mgr.GetCurrentDownSpeed();
            }
            return 0;
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        public void StopUpdate()
        {
            // Unlike the exit path, this keeps _mgr and _factory. Because IsUpdating becomes
            // false, Continue and GetCurrentDownSpeed return false and 0 until StartUpdate runs
            // again.
            if (IsUpdating && _mgr != null)
            {
                _mgr.StopUpdateService();
                IsUpdating = false;
            }
        }

        /// <summary>
        /// 继续
        /// 更新是否在进行中状态
        /// 关了后是否还可以Continue
        /// 如果关闭需要在Continue前启动Init过
        /// </summary>
        public bool Continue()
        {
            if (IsUpdating && _mgr != null)
            {
                return _mgr.Continue();
            }
            return false;
        }

        /// <summary>
        /// 启动更新
        /// </summary>
        /// <param name="info">更新初始化信息</param>
        /// <param name="need_first_extract">是否需要首次解压</param>
        /// <param name="call_back_imp">更新回调</param>
        /// <param name="date_mgr">数据接口</param>
        public void StartUpdate(UpdateInitInfo info, bool need_first_extract, DolphinCallBackInterface call_back_imp,
            DolphinDateInterface date_mgr)
        {
            // Clears any earlier state, including a pending exit request, so an ExitUpdate made
            // before this call has no effect on the new run.
            _ResetParam();

            //初始化
            _factory = new DolphinFactory();

            _mgr = _factory.CreateDolphinMgr(call_back_imp, date_mgr);

            // Initialisation comes before StartUpdateService and selects the Chinese string set.
            _mgr.InitUpdateMgr(info, need_first_extract, StringInitType.Chinese);

            _mgr.StartUpdateService();

            // Set only after the service has started, so an exception above leaves IsUpdating
            // false.
            IsUpdating = true;
        }

        /// <summary>
        /// init first, then check update
        /// </summary>
        public void Initialize(long id, string key)
        {
            // Builds the GCloud init info from the id and key; the doc comment requires this
            // before any update check.
            InitializeInfo info = new InitializeInfo(id, key);

            IGCloud.Instance.Initialize(info);
        }

        /// <summary>
        /// 重置状态
        /// </summary>
        private void _ResetParam()
        {
            IsUpdating = false;
            _exit_update = false;
            _mgr = null;
            _factory = null;
        }

        public bool InstallApk(string path)
        {
            AndroidJavaClass cls =
                new AndroidJavaClass("com.tencent.gcloud.dolphin.CuIIPSMobile");

            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Gets the running Unity activity, which the Java installAPK call receives along with
            // the path; without an activity the method returns false.
            AndroidJavaObject currentActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            if (currentActivity == null)
                return false;

            int status = cls.CallStatic<int>("installAPK", path, currentActivity);
            // A status of 0 from the Java side counts as success.
            return status == 0;
        }

        #endregion
    }
}
