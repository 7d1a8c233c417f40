/*
 * Keeps the last server date given to the client and estimates the current server time from it.
 */
using System;


using Framework;
using UnityEngine;
namespace Dalvivik
{
    /// <summary>
    /// 与服务器时间相关的静态方法
    /// </summary>
    [Cs2Lua.Ignore]
    public static class ServerTimeUtil
    {
        static DateInfoT _temp_date_info;
        /// <summary>
        /// 获取当前时间
        /// </summary>
        public static DateTime CurrentDateTime
        {
            get
            {
                // Builds a UTC DateTime from the stored fields, then adds the whole seconds
                // elapsed since ServerTime.ClientTimeStamp, so 12.7 seconds elapsed adds 12.
                // Stored fields that are out of range make the DateTime constructor throw.
                return new DateTime(DateInfo.Year, DateInfo.Month, DateInfo.Day, DateInfo.Hour, DateInfo.Min, DateInfo.Sec, DateTimeKind.Utc).AddSeconds((long)(Time.realtimeSinceStartup - ServerTime.ClientTimeStamp));
            }
        }
        public static DateInfoT DateInfo { get; private set; }

        public static void CorrectServerTime(ushort year, ushort month, ushort day, ushort hour, ushort min, ushort sec)
        {
            _temp_date_info.Year = year;
            _temp_date_info.Month = month;
            _temp_date_info.Day = day;
            _temp_date_info.Hour = hour;
            _temp_date_info.Min = min;
            _temp_date_info.Sec = sec;
            DateInfo = _temp_date_info;
        }
    }
}
