/*
 * Converts between integer tile codes and a category plus rank: codes 1-9 are Wan, 10-18 Tiao and
 * 19-27 Tong, and other codes up to 42 are cast directly to TileCategory. For example, code 14
 * parses to Tiao rank 14-10+1 = 5, and Tiao rank 5 gives back 10+5-1 = 14. Codes 28-31 count as
 * winds, and a comparer groups values by category alone.
 */
using System.Collections.Generic;

namespace Mahjong
{
    public struct TilePrettyValue
    {
        private const int Base = 1;
        private const int WanBase = 1;
        private const int TiaoBase = 10;
        private const int TongBase = 19;
        private const int WanFirst = 1;
        private const int WanLast = 9;
        private const int TiaoFirst = 10;
        private const int TiaoLast = 18;
        private const int TongFirst = 19;
        private const int TongLast = 27;
        private const int HonorFirst = 28;
        private const int EnumLimit = 42;
        private const int WindFirst = 28;
        private const int WindLast = 31;

        public TileCategory category;
        public int suitRank;

        public TilePrettyValue(TileCategory category, int suitRank)
        {
            this.category = category;
            this.suitRank = suitRank;
        }

        public TilePrettyValue(int code)
        {
            category = TileCategory.None;
            suitRank = 0;
            ParseCode(code);
        }

        public int code
        {
            get
            {
                var code = 0;
                // None and categories numbered 28 or above return their own value. Any other
                // category below 28 that is not Wan, Tiao or Tong returns 0.
                if (category == TileCategory.None || (int)category >= HonorFirst)
                {
                    code = (int)category;
                }
                else
                {
                    var categoryBaseOffset = 0;
                    switch (category)
                    {
                        case TileCategory.Wan:
                            categoryBaseOffset = WanBase;
                            break;
                        case TileCategory.Tiao:
                            categoryBaseOffset = TiaoBase;
                            break;
                        case TileCategory.Tong:
                            categoryBaseOffset = TongBase;
                            break;
                    }

                    if (categoryBaseOffset > 0)
                    {
                        code = categoryBaseOffset + suitRank - Base;
                    }
                }

                return code;
            }
        }

        public void ParseCode(int code)
        {
            var categoryBaseOffset = -1;
            if (code >= WanFirst && code <= WanLast)
            {
                category = TileCategory.Wan;
                categoryBaseOffset = WanBase;
            }
            else if (code >= TiaoFirst && code <= TiaoLast)
            {
                category = TileCategory.Tiao;
                categoryBaseOffset = TiaoBase;
            }
            else if (code >= TongFirst && code <= TongLast)
            {
                category = TileCategory.Tong;
                categoryBaseOffset = TongBase;
            }
            else if (code <= EnumLimit)
            {
                // Any remaining code up to 42, including zero or negative ones, is cast directly;
                // suitRank keeps its previous value.
                category = (TileCategory)code;
            }
            else
            {
                category = TileCategory.None;
            }

            // Only the three suits set suitRank; the code constructor zeroes it first, so honours
            // parsed there have rank 0.
            if (categoryBaseOffset > 0)
            {
                suitRank = code - categoryBaseOffset + 1;
            }
        }

        public static bool IsWind(int code) =>
            WindFirst <= code && code <= WindLast;

        /// <summary>
        /// Wraps the last wind back to the first: 29 gives 30 and 31 gives 28. Codes outside 28-31
        /// simply gain one.
        /// </summary>
        public static int NextWind(int code) =>
            code != WindLast ? code + 1 : WindFirst;
    }

    /// <summary>
    /// Values with the same category are equal whatever their ranks, so Distinct with this comparer
    /// keeps one value per category.
    /// </summary>
    public class TileCategoryEqualityComparer : IEqualityComparer<TilePrettyValue>
    {
        public bool Equals(TilePrettyValue x, TilePrettyValue y)
        {
            return x.category == y.category;
        }

        public int GetHashCode(TilePrettyValue obj)
        {
            return obj.category.GetHashCode();
        }
    }
}
