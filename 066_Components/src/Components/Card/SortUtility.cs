/*
 * Keeps a registry of sort strategies keyed by SortType for any ICard type. Sort looks up a
 * strategy, creating and caching a built-in one on first use, and returns its result.
 * Comparison-based strategies sort the given list in place and return it, while count-based ones
 * build a new list, so callers must keep the returned list. RegisterSortMethod lets other code
 * replace any entry. The static dictionary belongs to each closed generic type, so CardSort and
 * ScripListSort use the table of the SortUtility type each derives from.
 */
using System.Collections.Generic;

namespace Components.Card
{
    //---------------比较器--------------

    internal class SortTypeComparer : IEqualityComparer<SortType>
    {
        #region IEqualityComparer<SortType> Members

        /// <summary>
        /// 重写函数，定义排序类型的相等。
        /// </summary>
        /// <param name="x">第一个比较的排序规则枚举类型</param>
        /// <param name="y">第二个排序规则枚举类型</param>
        /// <returns></returns>
        public bool Equals(SortType x, SortType y)
        {
            return x == y;
        }

        public int GetHashCode(SortType obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// 卡片排序类
    /// </summary>
    /// <typeparam name="T">ICard</typeparam>
    public class SortUtility<T> 
        where T : ICard
    {

        /// <summary>
        /// 排序方法集合
        /// </summary>
        private static Dictionary<SortType, ISortMethod> s_SortMethods =
            new Dictionary<SortType, ISortMethod>(new SortTypeComparer());
        
        public static void RegisterSortMethod(SortType sortType, ISortMethod method)
        {
            // Removing first means a second registration for the same type replaces the earlier
            // one instead of throwing.
            if (s_SortMethods.ContainsKey(sortType))
            {
                s_SortMethods.Remove(sortType);
            }
            s_SortMethods.Add(sortType, method);
        }
            
        /// <summary>
        /// 按排序类型对卡片列表排序
        /// </summary>
        public static List<T> Sort(List<T> cards, SortType sortType)
        {
            ISortMethod method = GetSortMethod(sortType);
            if (method != null)
            {
                return method.Sort(cards);
            }
            // A type with no strategy leaves the list untouched.
            return cards;
        }

        public static ISortMethod GetSortMethod(SortType sortType)
        {
            // Registered or previously built strategies take precedence over the built-in switch.
            if (s_SortMethods.ContainsKey(sortType))
            {
                return s_SortMethods[sortType];
            }

            ISortMethod method = null;
            switch (sortType)
            {
                case SortType.ValueDesc:
                    method = new ValueDesc();
                    break;
                case SortType.ValueAsc:
                    method = new ValueAsc();
                    break;
                case SortType.PointDesc:
                    method = new PointDesc();
                    break;
                case SortType.PointAsc:
                    method = new PointAsc();
                    break;
                case SortType.CountValueDesc:
                    method = new CountValueDesc();
                    break;
                case SortType.CountValueAsc:
                    method = new CountValueAsc();
                    break;
                case SortType.CountPointDesc:
                    method = new CountPointDesc();
                    break;
                case SortType.CountPointAsc:
                    method = new CountPointAsc();
                    break;
                case SortType.None:
                    method = new SortMethodBase();
                    break;
            }

            // Only recognized types are cached; unknown values return null each time.
            if (method != null)
            {
                s_SortMethods.Add(sortType, method);
            }

            return method;
        }

        public interface ISortMethod
        {
            List<T> Sort(List<T> list);
            int Compare(T x, T y);
        }

        /// <summary>
        /// 无排序方法
        /// </summary>
        private class SortMethodBase : ISortMethod
        {
            public virtual int Compare(T x, T y)
            {
                return 0;
            }

            public virtual List<T> Sort(List<T> list)
            {
                return list;
            }
        }

        /// <summary>
        /// 升序
        /// </summary>
        private class ValueAsc : ISortMethod
        {
            public virtual int Compare(T x, T y)
            {
                return x.Value.CompareTo(y.Value);
            }

            public virtual List<T> Sort(List<T> list)
            {
                // List.Sort is not stable, so cards with equal keys may change relative order.
                list.Sort(Compare);
                return list;
            }
        }

        /// <summary>
        /// 降序
        /// </summary>
        private class ValueDesc : ValueAsc
        {
            /// <summary>
            /// Negating the ascending comparison gives descending value order.
            /// </summary>
            public override int Compare(T x, T y)
            {
                return -base.Compare(x, y);
            }
        }

        /// <summary>
        /// 大过小构成的降序
        /// </summary>
        private class PointDesc : ValueDesc
        {
            public override int Compare(T x, T y)
            {
                // Higher point first, then higher value among equal points.
                int comparePoint = y.Point.CompareTo(x.Point);
                if (comparePoint == 0)
                {
                    return y.Value.CompareTo(x.Value);
                }

                return comparePoint;
            }
        }

        /// <summary>
        /// 小过大构成的升序
        /// </summary>
        private class PointAsc : PointDesc
        {
            public override int Compare(T x, T y)
            {
                // Reverses both keys: lower point first, then lower value.
                return -base.Compare(x, y);
            }
        }

        private class CountPointDesc : SortMethodBase
        {
            public override List<T> Sort(List<T> cards)
            {
                // Groups cards by key, then repeatedly takes the group with the most cards,
                // breaking count ties by the larger key, and appends its cards in their original
                // order. For example, points 5, 9, 5, 3, 9 give counts 5→2, 9→2, 3→1; the tie goes
                // to 9, so the result is 9, 9, 5, 5, 3.
                List<T> sortedCards = new List<T>(cards.Count);
                Dictionary<int, int> countTable = new Dictionary<int, int>();
                foreach (T c in cards)
                {
                    int key = CompareKey(c);
                    if (countTable.ContainsKey(key))
                    {
                        countTable[key] ++;
                    }
                    else
                    {
                        countTable.Add(key, 1);
                    }
                }

                while (countTable.Count > 0)
                {
                    // A count of 0 loses to every real group, whose count is at least 1, so the
                    // first entry always replaces this start value.
                    KeyValuePair<int, int> targetGroup = new KeyValuePair<int, int>(0, 0);
                    foreach (KeyValuePair<int, int> kv in countTable)
                    {
                        if (IsFront(kv, targetGroup))
                        {
                            targetGroup = kv;
                        }
                    }

                    foreach (T c in cards)
                    {
                        if (CompareKey(c) == targetGroup.Key)
                        {
                            sortedCards.Add(c);
                        }
                    }
                    countTable.Remove(targetGroup.Key);
                }

                return sortedCards;
            }

            protected virtual bool IsFront(KeyValuePair<int, int> a, KeyValuePair<int, int> b)
            {
                return (a.Value > b.Value) || 
                       (a.Value == b.Value && a.Key > b.Key);
            }

            protected virtual int CompareKey(T card)
            {
                return card.Point;
            }
        }

        private class CountPointAsc : CountPointDesc
        {
            protected override bool IsFront(KeyValuePair<int, int> a, KeyValuePair<int, int> b)
            {
                // Still takes the most cards first; only the tie rule flips, so equal counts now
                // take the smaller key.
                return (a.Value > b.Value) || 
                       (a.Value == b.Value && a.Key < b.Key);
            }
        }

        private class CountValueAsc : CountPointAsc
        {
            /// <summary>
            /// Same grouping, keyed by card value instead of point; CountValueDesc below does the
            /// same for the larger-key tie rule.
            /// </summary>
            protected override int CompareKey(T card)
            {
                return card.Value;
            }
        }

        private class CountValueDesc : CountPointDesc
        {
            protected override int CompareKey(T card)
            {
                return card.Value;
            }
        }
    }

    public class CardSort : SortUtility<CardSpriteBase>
    {
        
    }
    
    public class ScripListSort : SortUtility<CardListSprite>
    {
        
    }
}
