/*
 * Serializable data classes exchanged with a channel SDK. They cover request parameters for
 * achievements, customer service, payment, sharing and extra-data reports, and result payloads for
 * account binding, configuration, login, failures and voice chat. Most string fields start as
 * empty strings rather than null, while the list fields start null unless assigned.
 */
using UnityEngine;
using System.Collections.Generic;

namespace zaltelix
{
    /// <summary>
    /// Score, step and finish percent are all carried as strings.
    /// </summary>
    [System.Serializable]
    public class AchievementParams
    {
        public string type = "";
        public string achievementId = "";
        public string achievementScore = "";
        public string achievementStep = "";
        public string achievementFinishPercent = "";
        /// <summary>
        /// Only UnityEngine and System.Collections.Generic are imported, so Object here is
        /// UnityEngine.Object, not System.Object.
        /// </summary>
        public List<KeyValuePair<string, Object>> extraParamsMap;
    }

    [System.Serializable]
    public class CustomerServiceParam
    {
        public string type = "";
        public string publishId = "";
        public string userId = "";
        public string trackedChargedDiamonds = "";
        /// <summary>
        /// Role information reuses the shared RoleParams class, as PayParams and
        /// SubmitExtraDataParams also do.
        /// </summary>
        public RoleParams roleParams;
        public List<KeyValuePair<string, Object>> extraParamsMap;
    }

    [System.Serializable]
    public class PayParams
    {
        public int payWay;			//0表示自定义页支付
        public string orderId = "";
        public string productId = "";
        public string channelProductId = "";
        public string productName = "";
        public string productDesc = "";
        /// <summary>
        /// money is a string, while count and showCoin are ints.
        /// </summary>
        public string money = "";
        public string coinType = "";
        public string virtualCoinType = "";
        public int count;
        public int showCoin;
        public string oExInfo = "";
        public string gameExInfo = "";
        public RoleParams roleParams;
        public List<KeyValuePair<string, Object>> extraParamsMap;
    }

    [System.Serializable]
    public class RoleParams
    {
        public string serverId = "";
        public string platformServerId = "";
        public string serverName = "";
        public string roleId = "";
        public string roleName = "";
        public string roleLevel = "";
        public int vipLevel;
        public string rExInfo = "";
    }

    [System.Serializable]
    public class SocialParams
    {
        public string bitmapFileName = "";               //用于分享的图片名字
        public string title = "";
        public string desc = "";
        public string mediaTag = "";
        public string exInfo = "";
        public string photoPath = "";
        public string url = "";
        public string mediaUrl = "";
        public string objectId = "";
        public int code;
        public List<string> friendList;
        public List<KeyValuePair<string, Object>> extraParamsMap;
    }

    [System.Serializable]
    public class SubmitExtraDataParams
    {
        public string exInfo = "";
        public RoleParams roleParams;
        public int code;
        public List<KeyValuePair<string, Object>> extraParamsMap;
    }

    /// <summary>
    /// Guest and bound account ids with their tokens, returned from an account bind.
    /// </summary>
    [System.Serializable]
    public class BindAccResult
    {
        public int type = -1;                          //0-绑定成功， 1-绑定失败
        public string guestUserId = "";
        public string guestToken = "";
        public string bindUserId = "";
        public string bindToken = "";
        public string exInfo = "";

    }

    [System.Serializable]
    public class ConfigResult
    {
        public int packageId;
        public int appId;
        public string channelName = "";
        /// <summary>
        /// Device details use the shared DeviceInfo class, which LoginResult also uses.
        /// </summary>
        public DeviceInfo deviceInfo;
        public string sdkVersion = "";
        public string exInfo = "";
        public string sourceId = "";
        public string mediaAppKey = "";
        public string mediaChannelId = "";

    }

    /// <summary>
    /// All device fields are strings that default to empty.
    /// </summary>
    [System.Serializable]
    public class DeviceInfo
    {
        public string model = "";
        public string operatorOs = "";
        public string deviceNo = "";
        public string localMac = "";
        public string androidId = "";

    }



    /// <summary>
    /// Failure payload: an int type, an int error code and a message string that defaults to empty.
    /// </summary>
    [System.Serializable]
    public class FailCallBackResult
    {
        public int type;
        public int errorCode;
        public string errorMsg = "";

    }

    [System.Serializable]
    public class LoginResult
    {
        public int packageId;
        public int appId;
        public string channelName = "";
        public string channelId = "";
        public DeviceInfo deviceInfo;
        public string sdkVersion = "";
        public string thirdAppId = "";
        public string userId = "";
        public string token = "";
        public string exInfo = "";
        /// <summary>
        /// bindAccArray starts null unless the payload sets it.
        /// </summary>
        public List<string> bindAccArray;
        /// <summary>
        /// type starts at -1, as in BindAccResult, so an unset value differs from 0.
        /// </summary>
        public int type = -1;


    }

    /// <summary>
    /// mExtraText and savePath have no initializer, so they start null, unlike the request strings.
    /// </summary>
    [System.Serializable]
    public class SendAudioMessageResult
    {
        /// <summary>
        /// The request id is a long, while audio length and times are ints.
        /// </summary>
        public long requestID;
        public int errorcode;
        public string mExtraText;
        public string savePath;
        public int audioTime;
        public int sendTime;
        public bool isForbidRoom;
        public int reasonType;
        public int forbidEndTime;

    }

    /// <summary>
    /// Has the same fields as VoiceMsg, plus savePath.
    /// </summary>
    [System.Serializable]
    public class VoiceDownloadResult
    {
        public int chatType;
        public int createTime;
        public int distance;
        public int isRead;
        /// <summary>
        /// The message body uses VoiceMsgInfo, which VoiceMsg shares.
        /// </summary>
        public VoiceMsgInfo messageBody;
        public long msgId;
        public int msgType;
        public string receiveId;
        public string savePath;
        public string senderId;

    }

    [System.Serializable]
    public class VoiceLoginResult
    {
        public int errorCode;
        public string userId;

    }

    [System.Serializable]
    public class VoiceMsg
    {
        public int chatType;
        public int createTime;
        public int distance;
        public int isRead;
        public VoiceMsgInfo messageBody;
        public long msgId;
        public int msgType;
        public string receiveId;
        public string senderId;

    }

    [System.Serializable]
    public class VoiceMsgInfo
    {
        public int mAudioTime;
        public string mExtraText;
        public string mParam;
    }


}
