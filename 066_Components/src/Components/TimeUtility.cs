using System;

namespace Components
{
    public static class TimeUtility
    {
        static readonly string[] defaultTags = { "天", "小时", "分", "秒" };

        /// <summary>
        /// Milliseconds since the Unix epoch as local time.
        /// </summary>
        public static DateTime TimeSpanToDateTime(this long ms)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime;
        }

        public static string ToDateString(long ms, string format)
        {
            return ms.TimeSpanToDateTime().ToString(format);
        }

        /// <summary>
        /// A millisecond span as at most paddingCount units from the largest non-zero one, e.g.
        /// 90061000 with 2 gives "1天1小时"; zero units are left out, and under a second gives "".
        /// tags name day, hour, minute and second; null or empty takes the defaults.
        /// </summary>
        public static string ToTimeString(this long ms, int paddingCount = 2, params string[] tags)
        {
            return TimeSpan.FromMilliseconds(ms).FriendlyShortTimeSpan(paddingCount, tags);
        }

        public static string FriendlyShortTimeSpan(this TimeSpan span, int degree, params string[] tag)
        {
            if (tag == null || tag.Length < 4) tag = defaultTags;
            var values = new[] { (int)span.TotalDays, span.Hours, span.Minutes, span.Seconds };
            var first = Array.FindIndex(values, v => v > 0);
            if (first < 0) return "";
            var sb = new System.Text.StringBuilder();
            for (int i = first; i < values.Length && i < first + degree; i++)
            {
                if (values[i] > 0)
                    sb.Append(values[i]).Append(tag[i]);
            }
            return sb.ToString();
        }
    }
}
