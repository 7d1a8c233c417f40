/*
 * Declares the receiving side: callbacks for SDK results and failures, voice-chat events, and
 * getters for the current server and role.
 */
namespace Framework
{
    public interface ILuaSDKManager
    {
        void OnInitSuccess();

        void OnLoginFinish(string appId, string channelPackageId, string userId, string token, string exInfo);

        void OnSwitch(string switchFlag);

        void OnPaySuccess(string payType);

        void OnPayCancel();

        /// <summary>
        /// failType names the failed area from SDKFailType; type and error_code are plain ints next
        /// to it.
        /// </summary>
        void OnFail(SDKFailType failType, int type, int error_code, string error_msg);

        void OnSocialFbPicSuccess();

        void OnGetScreenShotPathCallBack(string path);

        string GetServerId();

        string GetServerName();

        string GetRoleId();

        string GetRoleName();

        int GetRoleLevel();

        int GetVIPLevel();

        /// <summary>
        /// msgId is a long, the same type IChannelSDKManager.downloadVoice takes.
        /// </summary>
        void ReceiveVoiceMsg(int chatType, string receiveId, string senderId, int createTime, int mAudioTime, string mParam, long msgId);

        void OnSendAudioMessageSuccessCallBack();

        void OnSendAudioMessageFailureCallBack();

        void OnDownloadCallBack(long msgId, string msg, int mAudioTime);

        void VoiceLoginSuccessCallback();

        void VoiceLoginFailureCallback();

        void VoiceLogoutCallback(string msg);

        void TranslateDataCallBack(string values);
    }
}
