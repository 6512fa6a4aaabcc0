/*
 * Unix-time helpers in whole seconds or milliseconds, with every conversion done in UTC.
 */
using System;

namespace Sources.Mono.Utils {
    public class TimeUtils {
        public static long UtcNow() {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static long UtcNowMS() {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Returns time1 minus time2 in days, floored. For example, a difference of 129600 s (1.5
        /// days) gives 1, and -3600 s gives -1, because Floor rounds toward negative infinity.
        /// </summary>
        public static long GetOffsetDays(long time1, long time2) {
            DateTimeOffset dateTimeOffset1 = DateTimeOffset.FromUnixTimeSeconds(time1);
            DateTimeOffset dateTimeOffset2 = DateTimeOffset.FromUnixTimeSeconds(time2);
            return Convert.ToInt64(Math.Floor(dateTimeOffset1.Subtract(dateTimeOffset2).TotalDays));
        }

        // 时间是否在同一天（年份相同且为年份中的同一天）
        public static bool IsSameDay(long time1, long time2) {
            // Days are UTC calendar days, not local ones. So 23:59:59 UTC and 00:00:00 UTC the
            // next day compare as different, even where local time puts them on one date.
            var dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // 1. 首先利用DateTime把long类型的时间（"yyyy-MM-dd HH:mm:ss"）转化为DateTime
            var d1 = dt.AddSeconds(time1);
            var d2 = dt.AddSeconds(time2);

            // 2.判断day是否相等
            return d1.Date.Year == d2.Date.Year && d1.Date.DayOfYear == d2.Date.DayOfYear;
        }
        
        // 一天有多少秒 
        // 1 * 24 * 3600 = 86400秒
        public static int OneDaySeconds() {
            // 一天有多少秒
            // 1 * 24 * 3600 = 86400秒
            return 86400;
        }
    }
}
