/*
 * Shared helpers that join message fields into a string, convert sex values and scale a user count
 * into a display fraction. Also holds TOnlineGameInfos, one settings object created lazily and
 * returned by instance().
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GameBase
{
    public class GameBaseFuncs
    {
        public static String strListToString(List<String> strList, int startIdx, String separator)
        {
            var count = strList.Count;
            var sb = new StringBuilder();
            var seperatorExist = separator != null && separator != "";
            // Joins from startIdx to the end with no trailing separator. For example,
            // ["a","b","c"] from index 1 with "," gives "b,c", and a startIdx at or past the end
            // gives "".
            for (var i = startIdx; i < count; ++i)
            {
                sb.Append(strList[i]);
                if (i < (count - 1) & seperatorExist)
                {
                    sb.Append(separator);
                }
            }

            return sb.ToString();
        }

        public static String boolToIntStr(Boolean bVal)
        {
            return bVal ? "1" : "0";
        }

        public static TSex intToSex(int sx)
        {
            // Only 0 and 1 are cast; any other value, such as -1 or 5, maps to sxFemale.
            return sx >= 0 && sx < 2 ? (TSex) sx : TSex.sxFemale;
        }

        public static string sexToString(TSex sx)
        {
            if (sx == TSex.sxFemale)
            {
                return "女";
            }
            else if (sx == TSex.sxMale)
            {
                return "男";
            }

            // Any value other than the two known ones gets the fallback label.
            return "未知";
        }

        public static float GetMapUserCount(long maxUserCount, long userCount, int midUserCount = 150, float midPercentage = 0.4f)
        {
            // Zero returns 0 without the 0.2 offset that every other count gets.
            if (userCount == 0)
            {
                return 0.0f;
            }
            
            long v = 1;
            // Above 99% of the maximum the value is the full maximum. With maxUserCount 1000, 991
            // or more users give 1000 and a result of 1.2.
            if (userCount > (long)(maxUserCount * 0.99))
            {
                v = maxUserCount;
            }
            else if (userCount > midUserCount)
            {
                var r = (long)(maxUserCount * (1 - midPercentage));
                var b = r - (userCount - midUserCount);
                // The value rises along a circle of radius r. With max 1000 and the defaults, 400
                // users give r 600 and b 350, and sqrt(360000 - 122500) is about 487. Adding 400
                // gives 887, so the result is 0.887 + 0.2 = 1.087.
                var h = (long)Math.Sqrt(r * r - b * b) + (long)(maxUserCount * midPercentage);
                v = h > maxUserCount ? maxUserCount : h;
            }
            else
            {
                // A linear segment up to midUserCount. With max 1000, 100 users give 400 * 100 /
                // 150, which truncates to 266, so the result is 0.466.
                v = (long) (maxUserCount * midPercentage * userCount / midUserCount);
            }

            return v * 1.0f / maxUserCount + 0.2f;
        }
    }

    public class TOnlineGameInfos
    {
        //游戏标识
        public String gameSign;

        //活动时间
        public Int32 msActivityConnectionTime;
        public int minPlayerCount;

        //计时单位
        public Int32 msTimeBankSpan;
        public String AppID;

        /// <summary>
        /// Created on the first instance() call and reused after that. The constructor is private,
        /// so instance() is the only way to get one.
        /// </summary>
        static TOnlineGameInfos m_Infos = null;

        TOnlineGameInfos()
        {
            reset();
        }

        void reset()
        {
            gameSign = "";
            msActivityConnectionTime = 0;
            // msTimeBankSpan defaults to 10000, while the other fields start empty or zero.
            msTimeBankSpan = 10000;
            minPlayerCount = 0;
            this.AppID = "";
        }

        public static TOnlineGameInfos instance()
        {
            if (m_Infos == null)
            {
                m_Infos = new TOnlineGameInfos();
            }

            return m_Infos;
        }
    }
}
