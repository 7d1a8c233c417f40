using UnityEngine;

namespace Framework
{
    public enum BatteryStatus
    {
        /// <summary>
        /// Unknown is the zero value and the default for unset fields.
        /// </summary>
        Unknown,
        Charging,//手机充电中
        Discharging,//耗电中
        NotCharging,//未充电
        Full//电池满了
    }
}
