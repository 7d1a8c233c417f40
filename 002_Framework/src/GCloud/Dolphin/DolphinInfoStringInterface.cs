/*
 * Init enums and an interface that produces the text shown for each version stage and update type.
 */
using IIPSMobile;

namespace GCloud.Dolphin
{
    public enum StringInitType
    {
        /// <summary>
        /// Chinese is 1 and English is 2, so 0 is not a valid language.
        /// </summary>
        Chinese = 1,
        English,
    };

    public enum UpdateInitType
    {
        /// <summary>
        /// Explicit numbering from 1 gives OnlyProgram = 1, OnlySource = 2 and Normal = 3.
        /// </summary>
        UpdateInitType_OnlyProgram = 1, // 只支持 包更新
        UpdateInitType_OnlySource,      // 只支持 源更新
        UpdateInitType_Normal,          // Xupdate程序首次拉起时源文件的更新
    };

    public interface IDolphinInfoStringInterface
    {
        string GetUpdateInfoString(IIPSMobileVersionCallBack.VERSIONSTAGE curVersionStage, UpdateType updatetype, ref bool isDownloading);
    }


}
