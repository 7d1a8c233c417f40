/*
 * Declares the calls made into a channel SDK: setup, login and account switching, payment, push
 * registration, social picture sharing, screenshot listening, voice chat with rooms and
 * recordings, and string getters for the logged-in account.
 */
namespace Framework
{
    public interface IChannelSDKManager
    {
        void Init();

        void AutoLogin();

        void ShowLogin(string type);

        void SwitchListener();

        void Pay(string orderId, string productId, string productName, string productType, int showCoin, string money, string money_type, int count, string gameExInfo, string oExInfo, int payWay);

        void getData(string values);

        void RegisterPush(string openId);

        void GameEvent(int event_code, string ext_info);

        void OpenEvaluationSystem();

        void OpenPersonalCenter();

        void SocialFbPicPlugin(string photoPath);

        void StartScreenShotListen();

        void StopScreenShotListen();

        void initVoice();

        void voiceLogin(string userId, string password, string token);

        void voiceLogout();

        void startRecordAudio(string chatRoomId, int type);

        void stopAndSendAudio(string extraText);

        void downloadVoice(long msgId, string savePath);

        void startPlayAudio(string audioPath);

        void stopPlayAudio();

        void joinChatRoom(string chatRoomId);

        void leaveChatRoom(string chatRoomId);

        /// <summary>
        /// These getters match ILuaSDKManager.OnLoginFinish, which takes the same five values in
        /// the same order: appId, channelPackageId, userId, token, exInfo.
        /// </summary>
        string GetAppId();

        string GetChannelPackageId();

        string GetUserId();

        string GetLoginToken();

        string GetLoginExInfo();

        string GetLoginWay();
    }
}
