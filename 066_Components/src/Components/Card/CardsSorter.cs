/*
 * Orders a card list using inspector tables. Each comparison first uses a group value: none, the
 * number of cards sharing the card's group, or a configured value per group. Next comes a real
 * value built from point and color weights, with bonuses for the host color and for selection, and
 * finally the transform instance id; every key sorts descending. Group ids come from thresholds in
 * minValueInGroup or, under the NCGZ rule, from the card's point, which is remapped when the list
 * holds at least four jokers. SetHostColor reports whether the host color actually changed.
 */
using UnityEngine;
using ChinesePokerAI;
using System;

namespace Components.Card
{
    public class CardsSorter : MonoBehaviour
    {
        private enum GroupValueType
        {
            Null,//默认为0
            ElementCount,
            Config,
        }
        [Header("可使用ContextMenu快速设置")]
        [SerializeField] private int selectedValue;
        [Header("排面大小")]
        [ArrayLabel(typeof(TUCardNo))]
        [SerializeField] private int[] PointValue;
        [ArrayLabel(typeof(TCardColor))]
        [SerializeField] private int[] ColorValue;
        [Header("主色")]
        [SerializeField] private int hostColorValue;
        [SerializeField] private TCardColor hostColor;
        [Header("分组")]
        [SerializeField] private int[] minValueInGroup;
        [SerializeField] private bool groupRuleInNCGZ;
        [Header("组的大小")]
        [SerializeField] private GroupValueType groupValueType;
        [SerializeField] private int[] GroupValueConfig;

        public void Sort(CardListObject cards)
        {
            Converter<ICardObject, int> cardToGroupValue = GetCardToGroupValue(cards);
            cards.Sort((x, y) =>
            {
                int v = 0;
                // When groupValueType is Null no group function exists, and cards compare by real
                // value alone.
                if (cardToGroupValue != null)
                {
                    v = cardToGroupValue(y) - cardToGroupValue(x);
                }
                if (v == 0)
                {
                    v = CardToRealValue(y, cards) - CardToRealValue(x, cards);
                }
                if (v == 0)
                {
                    v = y.transform.GetInstanceID() - x.transform.GetInstanceID();
                }
                return v;
            });
        }

        private int CardToRealValue(ICardObject card, CardListObject cards)
        {
            // Indexes PointValue by point and ColorValue by color, so both arrays must cover every
            // point and color the cards can have.
            TCardColor color = CardsCommon.cardNoToCardColor[card.Value];
            int point = card.Point;
            // CardToGroup passes null, so group thresholds use the unmapped point while sorting
            // uses the joker-dependent mapping.
            if (cards != null)
            {
                point = GetCardRealValue(cards).Invoke(card);
            }
            int v = PointValue[point] + ColorValue[(int)color];
            
            if (color == hostColor)
            {
                v += hostColorValue;
            }

            if (card.isSelected)
            {
                v += selectedValue;
            }

            return v;
        }

        public Converter<ICardObject, int> GetCardRealValue(CardListObject cards)
        {
            if (groupRuleInNCGZ)
            {
                // With four or more jokers, point 15 ranks as 14; otherwise the point is used as
                // is.
                if (cards.CountAll(c => CardsCommon.IsJoker((TCardNo)c.Value)) >= 4)
                {
                    return (c) =>
                    {
                        int p = c.Point;
                        if (p == 15)
                        {
                            return 2 + 12;
                        }
                        return p;
                    };
                }
            }

            return (card) => card.Point;
        }

        public bool SetHostColor (TCardColor color)
        {
            if (hostColor != color)
            {
                hostColor = color;
                return true;
            }
            return false;
        }

        private int CardToGroup(ICardObject card)
        {
            int v = CardToRealValue(card, null);
            int i = 0;
            // Returns the first index whose threshold the real value reaches, or the array length
            // when none does. With thresholds 100, 50, 0, a value of 70 falls in group 1.
            for (; i < minValueInGroup.Length; i++)
            {
                if (v >= minValueInGroup[i])
                {
                    break;
                }
            }
            return i;
        }
        public Converter<ICardObject, int> GetCardToGroupId(CardListObject cards)
        {
            if (groupRuleInNCGZ)
            {
                return GetCardToGroupIdInNCGZ(cards);
            }
            return CardToGroup;
        }

        private Converter<ICardObject, int> GetCardToGroupIdInNCGZ(CardListObject cards)
        {
            if (cards.CountAll(c => CardsCommon.IsJoker((TCardNo)c.Value)) >= 4)
            {
                return c =>
                {
                    int p = c.Point;
                    if (p == 15)
                    {
                        return 14;
                    }
                    return p;
                };
            }
            else
            {
                return (c) => c.Point;
            }
        }

        public Converter<ICardObject, int> GetCardToGroupValue(CardListObject cards)
        {
            switch (groupValueType)
            {
                case GroupValueType.ElementCount:
                    {
                        Converter<ICardObject, int> CardToGroup = GetCardToGroupId(cards);
                        // The table is sized to hold every group id, including a point from the
                        // NCGZ rule and the no-match index.
                        int tableSize = minValueInGroup.Length + 1;
                        foreach (var c in cards)
                        {
                            tableSize = Math.Max(tableSize, CardToGroup(c) + 1);
                        }
                        // Counts are taken once for this list, so the converter must be rebuilt
                        // after the list changes. Three cards in group 2 and one in group 0 give
                        // group values 3 and 1, so the three-card group sorts first.
                        int[] countTable = new int[tableSize];
                        foreach (var c in cards)
                        {
                            countTable[CardToGroup(c)]++;
                        }

                        return c => countTable[CardToGroup(c)];
                    }
                case GroupValueType.Config:
                    {
                        Converter<ICardObject, int> fCardToGroup = GetCardToGroupId(cards);
                        // GroupValueConfig must have an entry for every group id the active rule
                        // can produce.
                        return c => GroupValueConfig[fCardToGroup(c)];
                    }
                default:
                    return null;
            }
        }
    }
}
