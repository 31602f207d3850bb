/*
 * Lays out cards as groups placed side by side, each group a grid whose column height comes from a
 * per-combination config. Calculate groups cards by groupId and gets each group's grid coordinates
 * and margins from CalcGroupLayout. It picks scale factors from the indexed tables, keyed by group
 * count or by the tallest grid. Then it walks the groups left to right, turning grid coordinates
 * into positions and writing transforms in group order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ChinesePokerAI;
using Components.Card;
using Nornerio.ClojureTool;
using Range = System.Range;

namespace PokerGames.GD
{
    public class LayoutByCardComb : CardsLayout
    {
        [Serializable]
        class CombLayoutConfig
        {
            public string combName;
            public int colSize;
            public Vector2 groupMargin;
            public Vector3 cardMargin;
        }

        [SerializeField] float CardScale = 1;
        [SerializeField] Vector3 offsetAll;

        [SerializeField] CombLayoutConfig[] combLayoutConfigs;
        [SerializeField] CombLayoutConfig defaultLayoutConfig = null;

        [Serializable]
        struct Indexed<T>
        {
            public int index;
            public T value;
        }

        [SerializeField] Indexed<Vector3>[] offsetAllScales;
        [SerializeField] Indexed<Vector3>[] cardMarginScales;
        [SerializeField] Indexed<float>[] cardScales;
        [SerializeField] Indexed<float>[] groupMarginScales;

        /// <summary>
        /// Linear search for the first entry with a matching index. With entries for 2 and 3, index
        /// 4 returns dft.
        /// </summary>
        T GetOrDefault<T>(Indexed<T>[] arr, int index, T dft)
        {
            foreach (var i in arr)
            {
                if (i.index == index)
                {
                    return i.value;
                }
            }

            return dft;
        }

        bool IsGoldCard(ICardObject card)
        {
            // A card counts as gold when the valuer reports it as replaceable. Without a
            // GuandanCardsValuer, no card is gold.
            return (this.valuer as GuandanCardsValuer)?.IsReplaceableCard(card) ?? false;
        }

        struct LayoutData
        {
            public Vector2 groupMargin;
            public Vector3 cardMargin;
            public Vector2Int size;
            public Vector3[] cardCoords;

            /// <summary>
            /// LayoutData is a struct, so this scales a copy; callers must use the returned value,
            /// as Calculate does inside Select.
            /// </summary>
            public LayoutData ScaleGroupMargin(float scale)
            {
                this.groupMargin *= scale;
                return this;
            }

            public Vector3 totalSize
            {
                get
                {
                    // Size in card units: x is one card, plus (size.x-1) column steps, plus both
                    // side margins. For size (2,3), cardMargin.x 0.5 and groupMargin (0.1,0.2), x
                    // = 1+0.5+0.3 = 1.8.
                    return new Vector3(1 + (size.x - 1) * cardMargin.x + groupMargin.x + groupMargin.y,
                        size.x * size.y * cardMargin.y,
                        1 + (size.y - 1) * cardMargin.z);
                }
            }
        }

        LayoutData CalcGroupLayout(string combName, IList<ICardObject> cards)
        {
            CombLayoutConfig layoutConfig = combLayoutConfigs.FirstOrDefault(f => f.combName == combName) ??
                                            defaultLayoutConfig;
            // The row count is count/colSize plus the remainder, not a ceiling. Five cards with
            // colSize 2 give (2,3).
            var size = new Vector2Int(layoutConfig.colSize,
                cards.Count / layoutConfig.colSize + cards.Count % layoutConfig.colSize);
            var coords = CalcCoordsOfGrid(cards.Count, size);
            //如果卡牌是竖着摆放，则根据点数来确定摆放位置
            if (layoutConfig.colSize > 1)
            {
                // Non-gold cards are grouped by point, largest groups first. Each group short of
                // the column height is topped up with gold cards taken from the end of the gold
                // array. With points A,A,A,K, one gold card and height 3, the order is
                // A,A,A,K,gold.
                var goldens = cards.Where(IsGoldCard).ToArray();
                var lastGoldens = goldens.Length;
                var reorders = cards.Where(c => !IsGoldCard(c))
                    .GroupBy(c => CardsCommon.ToPoint((TCardNo)c.Value))
                    .Select(g => g.ToList())
                    .OrderByDescending(g => g.Count)
                    .SelectMany(g =>
                    {
                        while (g.Count < size.y && lastGoldens > 0)
                        {
                            g.Add(goldens[--lastGoldens]);
                        }

                        return g;
                    }).Concat(goldens[..lastGoldens]).ToList();

                // Each card, in its original order, takes the grid coordinate at its first index
                // in the reordered list. In the example above, the three A's fill column 0 and K
                // plus the gold card start column 1.
                coords = cards.Select(c => coords[reorders.IndexOf(c)]).ToArray();
            }

            return new LayoutData()
            {
                groupMargin = layoutConfig.groupMargin,
                cardMargin = layoutConfig.cardMargin,
                size = size,
                cardCoords = coords
            };
        }

        /// <summary>
        /// Cards fill columns of size.y slots along z; x is the column index and y grows with each
        /// column. With height 3 the coordinates are (0,3,0),(0,2,1),(0,1,2),(1,6,0),(1,5,1).
        /// </summary>
        Vector3[] CalcCoordsOfGrid(int count, Vector2Int size)
        {
            // 计算公式：
            // x = (i) / 列高
            // y = 列高 - (i) % 列高 + (i) / 列高 * 列高
            // z = i % 列高
            return Enumerable.Range(0, count).Select(i =>
                    new Vector3(
                        i / size.y,
                        size.y - i % size.y + i / size.y * size.y,
                        i % size.y))
                .ToArray();
        }

        public override TransformData[] Calculate(CardListObject cards)
        {
            //分组
            ICardObject[][] groups = cards
                .GroupBy(c => c.ValueInCards.groupId)
                .Select(g => g.ToArray())
                .ToArray();
            TransformData[] transforms = new TransformData[cards.Count];
            int groupsCount = groups.Length;
            // Group margins scale by the number of groups; the factors below are keyed instead by
            // the tallest group's row count.
            float groupMarginScale = GetOrDefault(groupMarginScales, groupsCount, 1);

            // Each group's combination name is its first card's "group-combi" context value, or
            // null when that is not a string.
            var layoutDatas = Array.ConvertAll(groups,
                    g => CalcGroupLayout(g.FirstOrDefault()?.CardContext.Get("group-combi") as string, g))
                .Select(l => l.ScaleGroupMargin(groupMarginScale)).ToArray();
            int lineOfCombi = layoutDatas.Max(l => l.size.y);
            Vector3 offsetAllScale = GetOrDefault(offsetAllScales, lineOfCombi, Vector3.one);
            Vector3 fOffsetAll = Vector3.Scale(offsetAllScale, offsetAll);

            //根据不同牌型做出处理
            Vector3 fCardMarginScale = GetOrDefault(cardMarginScales, lineOfCombi, Vector3.one);
            float finalCardScale = GetOrDefault(cardScales, lineOfCombi, 1) * CardScale;
            Vector3 cardSize = cards[0].size * finalCardScale;
            // Width in world units: the sum of group widths, minus the last group's trailing
            // margin, times the card width.
            float fSumWidth = (layoutDatas.Sum(l => l.totalSize.x) - layoutDatas.Last().groupMargin.y) * cardSize.x;
            // Centers the row: the start is offset by half a card minus half the total width. A
            // width of 5 with card size 1 starts at -2.
            Vector3 now = fOffsetAll.AddX((cardSize.x - fSumWidth) * 0.5f);
            int order = 0;
            for (int l = 0; l < groups.Length; l++)
            {
                LayoutData layoutData = layoutDatas[l];
                Vector3 groupMargin = layoutData.groupMargin;
                // The group's leading margin shifts its first column right.
                Vector3 startPos = now.AddX(groupMargin.x * cardSize.x);
                for (int coordIndex = 0; coordIndex < layoutData.cardCoords.Length; coordIndex++)
                {
                    // Position is the grid coordinate scaled by the config's card margin, the
                    // tallest-row factor and the scaled card size, then offset by the group start.
                    TransformData cardTransformData = new TransformData()
                    {
                        position = Vector3.Scale(Vector3.Scale(Vector3.Scale(layoutData.cardCoords[coordIndex],
                            layoutData.cardMargin), fCardMarginScale), cardSize) + startPos,
                        scale = Vector3.one * finalCardScale,
                        rotation = Quaternion.identity
                    };
                    // Transforms are indexed by group order, not by each card's position in the
                    // input list.
                    transforms[order + coordIndex] = cardTransformData;
                }

                // Moves the start past this group by its scaled total size; the step's z is zeroed
                // so every group keeps the starting depth.
                now += layoutData.totalSize.Mul(cardSize).WithNewZ(0);
                order += layoutData.cardCoords.Length;
            }

            return transforms;
        }
    }
}
