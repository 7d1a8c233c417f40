/*
 * Converts Unity's network reachability and battery status into the project's own enums and
 * exposes the battery charge level. GetNetworkState also stores its result in the static type
 * field, so other code can read the last result without querying again.
 */
using UnityEngine;
namespace Framework
{
    public class MobilePhoneSignalInfo
    {
        public static NetworkWorkSituation type;
        /// <summary>
        /// 检查运行给定应用程序的设备的网络可用性。,获取手机网络状态
        /// </summary>
        public static NetworkWorkSituation GetNetworkState()
        {
            // Values not matched by a case map to NotReachable, the same as having no connection.
            switch (Application.internetReachability)
            {
                case NetworkReachability.NotReachable:
                    type = NetworkWorkSituation.NotReachable;
                    break;
                    //可访问（通过某些蜂窝数据载体，如2G或3G）以实现connectivity.Beware，这并不一定意味着internet可访问。
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    type = NetworkWorkSituation.ReachableViaCarrierDataNetwork;
                    break;
                    //可访问使用局域网（LAN）。
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    type = NetworkWorkSituation.ReachableViaLoaclAreaNetwork;
                    break;
                default:
                    type = NetworkWorkSituation.NotReachable;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Any status not matched by a case stays Unknown.
        /// </summary>
        public static BatteryStatus GetBatteryStatus()
        {
            BatteryStatus BatteryState = BatteryStatus.Unknown;
            switch (SystemInfo.batteryStatus)
            {
                case UnityEngine.BatteryStatus.Charging:
                    BatteryState = BatteryStatus.Charging;
                    break;
                case UnityEngine.BatteryStatus.Discharging:
                    BatteryState = BatteryStatus.Discharging;
                    break;
                case UnityEngine.BatteryStatus.Full:
                    BatteryState = BatteryStatus.Full;
                    break;
                case UnityEngine.BatteryStatus.NotCharging:
                    BatteryState = BatteryStatus.NotCharging;
                    break;
                case UnityEngine.BatteryStatus.Unknown:
                    BatteryState = BatteryStatus.Unknown;
                    break;
            }
            return BatteryState;
        }
        /// <summary>
        /// Unity gives a fraction from 0 to 1, for example 0.75 for three quarters charged, and -1
        /// when the level is unavailable.
        /// </summary>
        public static float GetMobilePowerPersent()
        {
            return SystemInfo.batteryLevel;
        }
    }
}
