/*
 * Wraps a rule and a grouped hand, validates it once in the constructor, and sorts the groups so
 * that hands with the same groups in any order compare equal. Validation returns early on a
 * special win; otherwise it checks the group counts and then the jiang using the first pair.
 * Equality and GetHashCode let callers remove duplicate hands.
 */
using System.Linq;
using GameBase;

namespace Mahjong.AI
{
    /// <summary>
    /// 一手胡牌，提高比较方法性能
    /// </summary>
    public class MahjongWinHand
    {
        private MahjongRule _rule;
        private int[][] _groups;

        public bool IsValid { get; private set; }

        public MahjongWinHand(MahjongRule rule, int[][] groups)
        {
            _rule = rule;
            _groups = groups;
            // Validate runs before sorting, so the jiang is the first pair in the caller's order.
            // Array.Sort then reorders the caller's array in place.
            IsValid = Validate();

            System.Array.Sort(_groups, new GroupComparer());
        }

        private bool Validate()
        {
            if (_rule.IsSpecialWin(_groups)) return true;

            if (!_rule.ValidateGroupNum(_groups)) return false;

            return _rule.ValidateJiang(GetJiangPair(), _rule.IsLuanJiang(_groups));
        }

        private int[] GetJiangPair()
        {
            // Returns null when the hand has no two-tile group.
            return _groups.FirstOrDefault(g => g.Length == 2);
        }

        public override string ToString()
        {
            return $"[Winhand({_rule.GetType().Name}){(IsValid ? "<V>" : "<X>")}] {_groups.Select(grp => grp.printArray(",")).printArray("|")}";
        }

        public class GroupComparer : System.Collections.Generic.IComparer<int[]>
        {
            /// <summary>
            /// Shorter groups sort first, then element by element. For example, [2,2] comes before
            /// [1,2,3], and [1,2,3] before [1,2,4].
            /// </summary>
            public int Compare(int[] x, int[] y)
            {
                int countDiff = x.Length - y.Length;
                if (countDiff != 0) return countDiff;

                for (int i = 0; i < x.Length; i++)
                {
                    var xx = x[i];
                    var yy = y[i];
                    if (xx != yy)
                        return xx - yy;
                }

                return 0;
            }
        }

        public class Equality : System.Collections.Generic.IEqualityComparer<MahjongWinHand>
        {
            public bool Equals(MahjongWinHand x, MahjongWinHand y)
            {
                // Hands count as equal only under the same rule instance; the groups are compared
                // position by position, relying on the sort done in the constructor.
                if (x._rule != y._rule) return false;
                if (x._groups.Length != y._groups.Length) return false;

                var comparer = new GroupComparer();
                for (int i = 0; i < x._groups.Length; i++)
                {
                    var x1 = x._groups[i];
                    var y1 = y._groups[i];
                    if (comparer.Compare(x1, y1) != 0) return false;
                }

                return true;
            }

            public int GetHashCode(MahjongWinHand obj)
            {
                // XOR of every code ignores order, and equal hands share the same rule type, so
                // equal hands get the same hash.
                int typeNameHash = obj._rule.GetType().Name.GetHashCode();
                int codeVal = 0;
                obj._groups.ForEach(grp => grp.ForEach(code => codeVal ^= code));
                return codeVal ^ typeNameHash;
            }
        }
    }
}
