/*
 * Puts a count label on each group of cards in a laid-out card list, keyed by the list's hash code
 * so labels are reused between calls. CountCards asks the layout's sorter for each card's group
 * size and walks the list one group at a time. It attaches a label to one chosen card of each
 * group and colours it by dun or bomb status. Labels left over from the previous call for the same
 * list are destroyed, and an emptied list loses all its labels.
 */
using System.Linq;
using Components.Card;
using System.Collections.Generic;
using UnityEngine;
using ChinesePokerAI;

namespace NCGZ.View
{
    public class CardCounter : MonoBehaviour
    {
        /// <summary>同一张牌列表的分组：数值->计数字符</summary>
        class GroupNumberMap : Dictionary<int, CardCounterNumber> { }

        /// <summary>
        /// Setting passed to the dun and bomb checks, built from NCGZAI.dunBoombSetting by default.
        /// </summary>
        [SerializeField]
        DunBoombSetting dunBoombSetting = new DunBoombSetting(NCGZAI.dunBoombSetting);

        [SerializeField]
        CardCounterNumber _num;

        /// <summary>
        /// Applied to the text of each newly made label in MakeText.
        /// </summary>
        [SerializeField]
        Vector3 _textRotation = new Vector3(90, 0, 0);

        /// <summary>
        /// Local position of the label under the card it is attached to.
        /// </summary>
        [SerializeField]
        Vector3 _posOffset;

        /// <summary>外层字典索引是CardListObject的HashCode，
        /// 内层字典存的是：每个分组的牌值 -> 【视觉节点】。存储视觉节点(放到对应牌堆上，便于回收)，
        /// 是为了在HashCode不变时复用这些UI，而不必每次都重新实例化。
        /// </summary>
        Dictionary<int, GroupNumberMap> _mapList2GroupNumbers = new Dictionary<int, GroupNumberMap>();

        /// <summary>
        /// Only forgets the bookkeeping: existing label objects are not destroyed and stay under
        /// their cards.
        /// </summary>
        public void Clear()
        {
            _mapList2GroupNumbers.Clear();
        }

        /// <summary>
        /// Does nothing unless the layout is a CardsLayout with a Sorter.
        /// </summary>
        public void CountCards(CardListObject cards, CardListObject a, ICardsLayout layout)
        {
            if (!(layout is CardsLayout)) return;

            var cardsLayout = (CardsLayout)layout;

            if (cardsLayout.Sorter == null) return;

            var cardListHashCode = cards.GetHashCode();
            GroupNumberMap groupMap;
            bool valueTypeCheck = _mapList2GroupNumbers.TryGetValue(cardListHashCode, out groupMap);
            // An emptied list destroys its labels and drops its entry.
            if (cards.IsEmpty)
            {
                if (valueTypeCheck)
                {
                    ClearGroupNumberMap(groupMap);
                    _mapList2GroupNumbers.Remove(cardListHashCode);
                }
                return;
            }

            if (!valueTypeCheck)
                groupMap = null;

            //拿到所有卡牌在当前卡牌布局下的分组信息
            var sorter = cardsLayout.Sorter.GetCardToGroupValue(cards);
            var transformDataOfCards = cardsLayout.Calculate(cards);
            var newGroupMap = new GroupNumberMap();
            for (int i = 0; i < cards.Count; i++)
            {
                var mainCard = cards[i];
                int groupValue = mainCard.Value;
                int groupCount = sorter(mainCard);

                //筛选处于同一个分组里的卡，根据那些卡计算出数量文本所在的卡
                var transformDatasInSameGroup = transformDataOfCards.Skip(i).Take(groupCount);

                // The helper returns an index within the group, so i is added back. For example, a
                // group starting at i = 4 with local index 2 attaches to card 6.
                int attachedCardIndex = FindAttachedCardIndexInGroup(transformDatasInSameGroup) + i;
                CardCounterNumber counter;
                //如果在原来就有这么一个分组存在数量容器，那么就要更新它，否则就做个新的
                if (groupMap != null && groupMap.TryGetValue(groupValue, out counter))
                {
                    //从旧字典中移除复用的数量容器，避免它在之后的清理中被销毁
                    groupMap.Remove(groupValue);
                }
                else
                {
                    counter = MakeText();
                }
                //改变卡分组数量容器的信息
                counter.transform.SetParent(cards[attachedCardIndex].transform, false);
                counter.transform.localPosition = _posOffset;
                counter.textPrefab.text = groupCount.ToString();
                counter.gameObject.SetActive(true);

                // Both checks look at the same groupCount cards from index i.
                bool isDunBoomb = DunBoombSetting.IsDun(cards.GetCardNos(i, groupCount), dunBoombSetting);
                bool isBoombn = DunBoombSetting.IsNomalBoomb(cards.GetCardNos(i, groupCount), dunBoombSetting);
                // A dun group shows only Background2. Any other group shows Background, fully
                // opaque for a normal bomb and at 0.67 alpha otherwise.
                counter.Background.gameObject.SetActive(!isDunBoomb);
                if (!isDunBoomb)
                {
                    counter.Background.color = isBoombn ? Color.white : new Color(1.0f, 1.0f, 1.0f, 0.67f);
                }
                counter.Background2.gameObject.SetActive(isDunBoomb);

                newGroupMap[groupValue] = counter;

                // groupCount must be at least 1. For example, a group of 3 at i = 0 makes i 2 here
                // and 3 after the loop step.
                i += groupCount - 1; //同一个分组的卡在一起，所以循环变量直接跳过整个分组
            }

            //清理掉上次剩下的容器
            ClearGroupNumberMap(groupMap);
            // The new map replaces the old entry for this list.
            _mapList2GroupNumbers[cardListHashCode] = newGroupMap;
        }

        /// <summary>把一个存储卡牌计数容器的字典完全清除掉</summary>
        private void ClearGroupNumberMap(GroupNumberMap map)
        {
            if (map == null) return;
            foreach (var number in map.Values)
            {
                Destroy(number.gameObject);
            }
            map.Clear();
        }

        private CardCounterNumber MakeText()
        {
            var numberText = Instantiate(_num);
            numberText.textPrefab.transform.localEulerAngles = _textRotation;
            return numberText;
        }

        /// <summary>计算一个卡组中存储数量文本的容器的附属卡</summary>
        private int FindAttachedCardIndexInGroup(IEnumerable<TransformData> transformDataOfGroup)
        {
            float minX = float.MaxValue, minY = float.MaxValue, minZ = float.MaxValue;
            int result = 0, index = 0;
            foreach (var transformData in transformDataOfGroup)
            {
                var t = transformData;
                short dimensionState = CompareDimensionValue(t.position.x, ref minX);
                if (dimensionState == -1)
                {
                    minY = t.position.y;
                    minZ = t.position.z;
                    result = index;
                    ++index;
                    continue;
                }
                else if (dimensionState == 0)
                {
                    float y = minY;
                    dimensionState = CompareDimensionValue(t.position.y, ref y);
                    if (dimensionState == 1)
                    {
                        minY = t.position.y;
                        minZ = t.position.z;
                        result = index;
                        ++index;
                        continue;
                    }
                    else if (dimensionState == 0)
                    {
                        dimensionState = CompareDimensionValue(t.position.z, ref minZ);
                        if (dimensionState == -1)
                        {
                            result = index;
                            ++index;
                            continue;
                        }
                    }
                }
                ++index;
            }
            return result;
        }

        /// <summary>
        /// Lowers benchmark only when val is smaller and then returns -1; it returns 1 for a larger
        /// value and 0 for an equal one.
        /// </summary>
        short CompareDimensionValue(float val, ref float benchmark)
        {
            if (val < benchmark)
            {
                benchmark = val;
                return -1;
            }
            else if (val > benchmark)
            {
                return 1;
            }
            return 0;
        }
    }
}
