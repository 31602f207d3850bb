/*
 * Changsha mahjong variant of MahjongRule. It limits codes to 27, restricts the jiang pair to a
 * fixed code list, and accepts a hand made only of those codes as a special win. It lifts the
 * jiang restriction for single-category hands and for hands without straights, and adds a
 * single-jiang-tile matcher to the group finders.
 */
using System;
using System.Linq;

namespace Mahjong.AI
{
    /// <summary>
    /// 长沙麻将规则
    /// </summary>
    public class CSMJRule : MahjongRule
    {
        /// <summary>
        /// Lowers the upper code bound from the base 42 to 27.
        /// </summary>
        public override int endCode => 27;

        public override int[] jiangCodes => JIANG_CODES;

        /// <summary>
        /// Codes from 2 to 26 in steps of 3, that is, every code that leaves remainder 2 when
        /// divided by 3.
        /// </summary>
        private readonly int[] JIANG_CODES = { 2, 5, 8, 11, 14, 17, 20, 23, 26 };

        public override bool IsSpecialWin(int[][] groups)
        {
            return base.IsSpecialWin(groups) || Is将将胡(groups);
        }

        public override bool IsLuanJiang(int[][] groups)
        {
            // When any of these is true, ValidateJiang accepts any pair as the jiang.
            return base.IsLuanJiang(groups) || Is清一色(groups) || Is碰碰胡(groups);
        }

        private bool Is清一色(int[][] groups)
        {
            // None marks that no group has been checked yet. An empty group list passes.
            TileCategory lastCategory = TileCategory.None;

            foreach (var grp in groups)
            {
                var categories = grp.Select(code => new TilePrettyValue(code).category).Distinct();
                // Fails when a group mixes categories or differs in category from the first group.
                if (categories.Count() > 1) return false;

                var category = categories.ElementAt(0);
                if (lastCategory == TileCategory.None) lastCategory = category;
                else if (lastCategory != category) return false;
            }
            return true;
        }

        private bool Is碰碰胡(int[][] groups)
        {
            // A single straight disqualifies the hand. Triples, gangs and pairs all pass.
            foreach (var grp in groups) if (IsStraight(grp)) return false;
            return true;
        }

        /// <summary>
        /// 将将和
        /// <para>所有牌的值必须在将牌的范围内</para>
        /// </summary>
        /// <param name="groups"></param>
        /// <returns></returns>
        public bool Is将将胡(int[][] groups)
        {
            // Except compares as sets, so a group fails as soon as it has any code outside
            // jiangCodes.
            foreach (var grp in groups) if (grp.Except(jiangCodes).Any()) return false;
            return true;
        }

        /// <summary>
        /// 合并父类限定的牌组检测方法，定义长沙需要的方法
        /// </summary>
        public override Func<int, System.Collections.Generic.IEnumerable<int>, int[]>[] GetGroupFuncs()
        {
            // The single-jiang finder is placed after all the base finders in the returned array.
            return base.GetGroupFuncs()
                .Concat(new Func<int, System.Collections.Generic.IEnumerable<int>, int[]>[] { FindSingleJiang })
                .ToArray();
        }

        /// <summary>
        /// 查找指定code的将牌
        /// </summary>
        private int[] FindSingleJiang(int code, System.Collections.Generic.IEnumerable<int> pool)
        {
            // Returns a one-tile group for a jiang code, otherwise null meaning no match.
            return jiangCodes.Contains(code) ? new int[] { code } : null;
        }
    }
}
