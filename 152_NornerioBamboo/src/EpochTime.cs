using System;

namespace Nornerio.Bamboo
{
    /// <summary>
    /// Milliseconds since 1970-01-01 UTC.
    /// </summary>
    public static class EpochTime
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// A local or unspecified time is taken as local time.
        /// </summary>
        public static long ToEpochTime(this DateTime dateTime)
        {
            return (long) (dateTime.ToUniversalTime() - Epoch).TotalMilliseconds;
        }

        public static DateTime ToUtcDateTime(this long epochMs)
        {
            return Epoch.AddMilliseconds(epochMs);
        }
    }
}
