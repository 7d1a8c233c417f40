/*
 * Data and callback contract for version updates. NewVersionInfo describes an available version.
 * DolphinCallBackInterface receives version notices, download progress, message-box requests, APK
 * install notices and success events.
 */
using IIPSMobile;

namespace GCloud.Dolphin
{
    public struct NewVersionInfo
    {
        public string versionStr; //会是 0_0_0_x，而不是 1.0.0.x
        public uint needDownloadSize;
        public bool isForce;
        public UpdateType updateType;
        public string userDefineStr;
        public bool isCurrentNewest;    //在2019.4可支持手动检查并提示用户当前已是最新
    }

    //支持的枚举类型
    public enum MessageBoxType
    {
        /// <summary>
        /// Numbering starts at 1, so default(MessageBoxType), which is 0, matches no named member.
        /// MessageBoxType_Retry is 2.
        /// </summary>
        MessageBoxType_Normal = 1,
        MessageBoxType_Retry,
    };

    // 支持的枚举类型
    public enum UpdateType
    {
        /// <summary>
        /// Numbering starts at 1, so UpdateType_Program is 2 and a zero-initialised UpdateType
        /// matches no member.
        /// </summary>
        UpdateType_Source = 1,   //源文件更新 资源  （非包含更新）
        UpdateType_Program,      //程序包更新 apk/ipa  （包含更新）
    };

    public interface DolphinCallBackInterface
    {
        void OnNoticeNewVersionInfo(NewVersionInfo newVersionInfo);
        /// <summary>
        /// The progress sizes are uint, so totals above about 4 GB cannot be reported through this
        /// callback.
        /// </summary>
        void OnUpdateProgressInfo(string msg, uint nowSize, uint totalSize, bool isDownloading);
        void OnUpdateMessageBoxInfo(string msg, MessageBoxType msgBoxType, bool isError, uint errorCode);
        void OnNoticeInstallApk(string apkPath);
        void OnNoticeUpdateSuccess();
        void OnNoticeChangeSourceVersion(string newVersionStr);
        void OnNoticeFirstExtractSuccess();
    }
}
