/*
 * Base mahjong rule with group detectors, finders that pull a group for a given code out of a
 * pool, and hand-level checks on group counts and the jiang pair. Subclasses override endCode,
 * jiangCodes, IsSpecialWin, IsLuanJiang and GetGroupFuncs to change the variant. MahjongWinHand
 * calls IsSpecialWin, ValidateGroupNum, IsLuanJiang and ValidateJiang in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using GameBase;
using UnityEngine.Assertions;

namespace Mahjong.AI
{
    /// <summary>
    /// 麻将规则基类
    /// </summary>
    public class MahjongRule
    {
        /// <summary>
        /// 麻将牌点数上限
        /// </summary>
        public virtual int endCode => 42;

        /// <summary>
        /// 麻将牌起始点数
        /// </summary>
        public int startCode = 1;

        /// <summary>
        /// 将的codes
        /// <para>默认由对子负责，如有其他codes，也指定到这里</para>
        /// </summary>
        public virtual int[] jiangCodes => null;

        /// <summary>
        /// 是否有对子
        /// </summary>
        protected bool IsPair(IEnumerable<int> codes) => IsSameOfCount(codes, 2);

        /// <summary>
        /// 是否有三同张
        /// </summary>
        protected bool IsTriple(IEnumerable<int> codes) => IsSameOfCount(codes, 3);

        /// <summary>
        /// 是否为杠
        /// </summary>
        protected bool IsGang(IEnumerable<int> codes) => IsSameOfCount(codes, 4);

        /// <summary>
        /// 同种类给定codes，是否有足够的同种类数量
        /// </summary>
        protected virtual bool IsSameOfCount(IEnumerable<int> codes, int expectedCount)
        {
            // For example, [5,5,5] with 3 is true, while [5,5,6] or [5,5] with 3 is false.
            return codes.Count() == expectedCount && codes.Distinct().Count() == 1;
        }

        /// <summary>
        /// 是否有顺子
        /// </summary>
        protected virtual bool IsStraight(IEnumerable<int> codes)
        {
            // Order matters: only ascending input such as [3,4,5] passes, and [4,3,5] fails.
            if (codes.Count() != 3) return false;

            if (!IsSameCategory(codes)) return false;

            var arr = codes.ToArray();
            return arr[1] - arr[0] == 1 && arr[2] - arr[1] == 1;
        }

        /// <summary>
        /// 是否为同一花色
        /// </summary>
        protected virtual bool IsSameCategory(IEnumerable<int> codes)
        {
            // Each code is wrapped in a TilePrettyValue so that TileCategoryEqualityComparer can
            // collapse codes of the same category.
            var pvs = new TilePrettyValue[codes.Count()];
            codes.ForEach((code, i) => { pvs[i] = new TilePrettyValue(code); });

            return pvs.Distinct(new TileCategoryEqualityComparer()).Count() == 1;
        }

        /// <summary>
        /// 查找指定code的杠
        /// </summary>
        public int[] FindGang(int code, IEnumerable<int> pool)
        {
            return FindSameCodes(code, pool, 4);
        }

        /// <summary>
        /// 查找指定code的三同张
        /// </summary>
        public int[] FindTriple(int code, IEnumerable<int> pool)
        {
            return FindSameCodes(code, pool, 3);
        }

        /// <summary>
        /// 查找指定code的顺子（=code为小顺子）
        /// </summary>
        public int[] FindStraight(int code, IEnumerable<int> pool)
        {
            // Only code+1 and code+2 must be in the pool; code itself is not searched for.
            var poolList = pool.ToList();
            bool hasNext1 = false, hasNext2 = false;

            foreach (int num in poolList)
            {
                if (!hasNext1 && num == code + 1) hasNext1 = true;
                if (!hasNext2 && num == code + 2) hasNext2 = true;

                if (hasNext1 && hasNext2) break;
            }

            // For example, code 16 with a pool containing 17 and 18 builds [16,17,18], which is
            // kept only if IsStraight finds all three in one category.
            if (hasNext1 && hasNext2)
            {
                int[] straight = new[] { code, code + 1, code + 2 };
                // case: [26, 17, 18, 16] should not hasStraight [16, 17, 18]
                return IsStraight(straight) ? straight : null;
            }

            return null;
        }

        /// <summary>
        /// 查找指定code的对子
        /// </summary>
        public int[] FindPair(int code, IEnumerable<int> pool)
        {
            return FindSameCodes(code, pool, 2);
        }

        /// <summary>
        /// 查找指定code的同种类牌组
        /// </summary>
        protected int[] FindSameCodes(int code, IEnumerable<int> pool, int count)
        {
            // Returns copies of code itself. For example, pool [7,7,7,7] with count 3 gives
            // [7,7,7], and fewer matches than count give null.
            var sames = pool.Where(c => c == code);
            if (sames.Count() < count) return null;

            return sames.Take<int>(count).ToArray();
        }

        /// <summary>
        /// 所有可匹配的牌组函数
        /// </summary>
        public virtual Func<int, IEnumerable<int>, int[]>[] GetGroupFuncs()
        {
            // Listed in the order gang, triple, straight, pair.
            return new List<Func<int, IEnumerable<int>, int[]>>()
            {
                FindGang,
                FindTriple,
                FindStraight,
                FindPair,
            }.ToArray();
        }

        /// <summary>
        /// 是否为特殊和牌类型
        /// </summary>
        public virtual bool IsSpecialWin(int[][] groups) => false;

        /// <summary>
        /// 确认算出来的组数是否符合规则
        /// </summary>
        public virtual bool ValidateGroupNum(int[][] groups)
        {
            // Standard shape: exactly four groups of 3 or 4 tiles, exactly one pair, and no group
            // of any other size.
            bool isMaxOrMin  = 
                 groups.Count(g => g.Length == 3 || g.Length == 4) == 4
                 && groups.Count(g => g.Length == 2) == 1
                 && groups.Count(g => g.Length < 2 || g.Length > 4) == 0;
            if (isMaxOrMin)
                return true;
            
            
            // 七对
            if (groups.All(g => g.Length == 2 || g.Length == 4))
            {
                int pairCount = groups.Count(g => g.Length == 2);
                int quadCount = groups.Count(g => g.Length == 4);

                return pairCount + quadCount / 2 == 7;
            }

            return false;
        }

        /// <summary>
        /// 是否为乱将
        /// </summary>
        public virtual bool IsLuanJiang(int[][] groups) => false;

        /// <summary>
        /// 验证将牌是否符合规则
        /// </summary>
        public virtual bool ValidateJiang(int[] jiangPair, bool isLuanJiang)
        {
            // The jiang must be exactly two identical codes before any code restriction applies.
            if (!IsPair(jiangPair)) return false;
            // Without jiangCodes, or when the hand counts as luan jiang, any pair is accepted.
            if (isLuanJiang || jiangCodes is null || jiangCodes.Length == 0) return true;

            // 将只能是指定的牌
            return jiangPair.All(j => jiangCodes.Contains(j));
        }

    }
}
