using System;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Server clock: the Unix stamp (seconds) the server last sent, plus the real time that has
    /// passed on this client since. Dates are read in the server's time zone, TimeZone hours east
    /// of UTC.
    /// </summary>
    public static class ServerTime
    {
        private const int _SECONDS_PER_DAY = 24 * 60 * 60;

        private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static float _request_login_time = -1f;

        /// <summary>
        /// Time.realtimeSinceStartup at which LastServerTime was true.
        /// </summary>
        public static float ClientTimeStamp { get; private set; }

        public static int TimeZone { get; set; } = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalHours;

        public static long LastServerTime { get; private set; }

        /// <summary>
        /// Seconds added to the server clock, to try the game at another time.
        /// </summary>
        public static long TestSvrTime { get; set; }

        public static double CurrentTime
        {
            get { return LastServerTime + TestSvrTime + (double)(Time.realtimeSinceStartup - ClientTimeStamp); }
        }

        /// <summary>
        /// Marks when the request that the server answers with its time was sent.
        /// </summary>
        public static void InitRequestLoginTime()
        {
            _request_login_time = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// The server took its stamp between the request and this answer, so the stamp is placed
        /// at their midpoint; without a marked request it is placed now.
        /// </summary>
        public static void Initialize(long time)
        {
            float now = Time.realtimeSinceStartup;
            LastServerTime = time;
            ClientTimeStamp = _request_login_time >= 0f ? (_request_login_time + now) * 0.5f : now;
            _request_login_time = -1f;
        }

        /// <summary>
        /// Seconds from now until the server stamp time; negative once it has passed.
        /// </summary>
        public static double GetDelay(long time)
        {
            return time - CurrentTime;
        }

        public static long GetCurServerTime()
        {
            return (long)CurrentTime;
        }

        public static int GetCurrentStamp()
        {
            return (int)GetCurServerTime();
        }

        /// <summary>
        /// The server stamp that lies stamp seconds after now.
        /// </summary>
        public static long CreateServerTime(long stamp)
        {
            return GetCurServerTime() + stamp;
        }

        /// <summary>
        /// Reads a date and time written in the server's zone, e.g. "2020-05-01 12:00:00".
        /// </summary>
        public static double ConvertDataTime(string time)
        {
            return _ToStamp(DateTime.Parse(time));
        }

        public static double ChangeStampToCurrentDayFirstMoment(int stamp)
        {
            long local = stamp + TimeZone * 3600L;
            return stamp - (local % _SECONDS_PER_DAY + _SECONDS_PER_DAY) % _SECONDS_PER_DAY;
        }

        public static double ChangeStampToNextDayFirstMoment(int stamp)
        {
            return ChangeStampToCurrentDayFirstMoment(stamp) + _SECONDS_PER_DAY;
        }

        public static DateTime ConvertStampToDataTime(int stamp)
        {
            return ConvertIntDateTime(stamp);
        }

        /// <summary>
        /// The stamp as a date and time in the server's zone.
        /// </summary>
        public static DateTime ConvertIntDateTime(long time)
        {
            return new DateTime(_epoch.AddSeconds(time).AddHours(TimeZone).Ticks, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Whole days in a number of seconds.
        /// </summary>
        public static int GetDay(float second)
        {
            return (int)(second / _SECONDS_PER_DAY);
        }

        /// <summary>
        /// The time of day within t seconds, as the chosen two-digit parts joined by ':'; e.g.
        /// 3725 with all three parts gives "01:02:05".
        /// </summary>
        public static string FormatTimeIndDay(ulong t, bool is_hour, bool is_minute, bool is_sec)
        {
            ulong in_day = t % _SECONDS_PER_DAY;
            string text = string.Empty;
            if (is_hour)
            {
                text = (in_day / 3600).ToString("00");
            }
            if (is_minute)
            {
                text += (text.Length > 0 ? ":" : string.Empty) + (in_day / 60 % 60).ToString("00");
            }
            if (is_sec)
            {
                text += (text.Length > 0 ? ":" : string.Empty) + (in_day % 60).ToString("00");
            }
            return text;
        }

        /// <summary>
        /// Day of the week of the stamp in the server's zone, 0 for Sunday.
        /// </summary>
        public static int GetWeekDay(long time)
        {
            return (int)ConvertIntDateTime(time).DayOfWeek;
        }

        /// <summary>
        /// Day of the week of the date, counted from day_of_week (0 for Sunday) as the week's
        /// first day.
        /// </summary>
        public static int GetWeekDay(int year, int month, int day, int day_of_week)
        {
            return ((int)new DateTime(year, month, day).DayOfWeek - day_of_week + 7) % 7;
        }

        public static DateTime GetTargetTime(int year, int month, int day, int hour, int min, int sec)
        {
            return new DateTime(year, month, day, hour, min, sec);
        }

        public static double GetTargetTimeStamp(int year, int month, int day, int hour, int min, int sec)
        {
            return _ToStamp(GetTargetTime(year, month, day, hour, min, sec));
        }

        /// <summary>
        /// Formats the stamp given as text, e.g. GetDateTime("yyyy-MM-dd", "1588334400").
        /// </summary>
        public static string GetDateTime(string format, string second)
        {
            return ConvertIntDateTime(long.Parse(second)).ToString(format);
        }

        public static string GetTime(string format)
        {
            return GetTime(format, true);
        }

        /// <summary>
        /// The server's current time in format; with no format, date and time, or the time alone
        /// when has_day is false.
        /// </summary>
        public static string GetTime(string format, bool has_day)
        {
            if (format == null)
            {
                format = has_day ? "yyyy-MM-dd HH:mm:ss" : "HH:mm:ss";
            }
            return ConvertIntDateTime(GetCurServerTime()).ToString(format);
        }

        private static double _ToStamp(DateTime server_time)
        {
            return (server_time - _epoch).TotalSeconds - TimeZone * 3600.0;
        }
    }
}
