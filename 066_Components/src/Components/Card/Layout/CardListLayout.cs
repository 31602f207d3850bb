/*
 * Computes one TransformData (position, rotation, scale) per card. CardsLayoutConfig, used by
 * CardListLayout, places each card by a per-index offset, an optional per-card rotation with a
 * radius, and a flip for covered cards. LinearLayout cuts cards into rows and sums whole-set,
 * column, row and selection offsets, scales them by card size and passes them through one
 * rotation/scale matrix in CalData. GroupLinearLayout first wraps cards with group id and value,
 * builds rows from groups, adds group and selection margins, and writes each result back at the
 * card's original index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Components.Attributes;

namespace Components.Card.Layout
{
    /// <summary>
    /// Serialized settings plus the calculation for a per-card layout; offsets end up scaled by
    /// each card's size times cardScale.
    /// </summary>
    [System.Serializable]
    public class CardsLayoutConfig
    {
        /// <summary>
        /// Uniform scale written to every result; it also multiplies each card's size before that
        /// size scales offsets and the radius.
        /// </summary>
        public float cardScale = 1f;
        [Header("[整体参数]")]
        public Vector3 offsetAllAbsolute;
        /// <summary>
        /// Added to the per-index value before the step offset is applied, so it shifts by whole
        /// steps and is then rotated and scaled with the card.
        /// </summary>
        public Vector3 offsetAllScaled;
        public Vector3 rotationAll;
        public bool useCoveredStatus;
        /// <summary>
        /// Per axis, true centers the index-based offset on the middle card instead of starting at
        /// the first.
        /// </summary>
        public Bool3 centerOffset;
        /// <summary>
        /// When set, offset is a total for the whole list and is divided by the card count.
        /// </summary>
        public bool offsetAsSumMode;

        [Header("[逐个位移]")]
        [Header("位移参数、居中模式、参数模式(单个,合计)")]
        public Vector3 offset = new Vector3(0, 1, 0);

        [Header("[逐个旋转]")]
        [Header("功能开关、适用索引(起始，结束)0代表正序第1张，-1代表逆序第1张")]
        public bool useRotationForeach;
        /// <summary>
        /// Start and end card for per-card rotation; negative values count from the end, so (0, -1)
        /// spans all cards.
        /// </summary>
        public Vector2Int useRotationIdx = new Vector2Int(0, -1);
        [Header("旋转参数、居中模式、参数模式(单个,合计)")]
        public Vector3 rotation;
        public Bool3 centerRotation;
        public bool rotationAsSumMode;

        [Header("圆心/半径参数+模式(x,y,z,绝对值)")]
        public Vector3 rotationRadius;
        public Bool4 xRadiusMode;
        public Bool4 yRadiusMode;
        public Bool4 zRadiusMode;

        /// <summary>
        /// Returns one TransformData per card in list order; an empty list gives an empty array.
        /// </summary>
        public TransformData[] Calculate(CardListObject cards)
        {
            int cardsCount = cards.Count;
            var transArray = new TransformData[cardsCount];
            var trueOffset = offset;
            var trueRotation = rotation;
            // Example: offset (0,1,0) in sum mode with 4 cards becomes (0,0.25,0) per step.
            if (offsetAsSumMode && cardsCount > 0)
                trueOffset = trueOffset / (float)cardsCount;
            int cardCountToCalForeach = cardsCount;
            var rotationRange = useRotationIdx;
            if (useRotationForeach)
            {
                // Turns the configured range into real indices; with 5 cards, (0,-1) becomes (0,4)
                // and cardCountToCalForeach is 5.
                rotationRange = new Vector2Int(CfgIdxToseqIdx(cardsCount, useRotationIdx.x), CfgIdxToseqIdx(cardsCount, useRotationIdx.y));
                cardCountToCalForeach = rotationRange.y - rotationRange.x + 1;
                if (rotationAsSumMode && cardCountToCalForeach > 0)
                    trueRotation = trueRotation / (float)cardCountToCalForeach;
            }
            for (int i = 0; i < cardsCount; i++)
            {
                var scale = cardScale * Vector3.one;//缩放
                var actualSize = cards[i].size * cardScale;
                Vector3 pos = Vector3.zero;
                Vector3 rot = rotationAll;
                if (useRotationForeach)
                {
                    // Cards before or after the range are clamped to its ends, so they reuse the
                    // first or last rotation step; the result is then made relative to the range
                    // start.
                    int rotateIndexInCfg = Math.Min(Math.Max(rotationRange.x, i), rotationRange.y);
                    rotateIndexInCfg = rotateIndexInCfg - rotationRange.x;
                    // Adds the step rotation, multiplied by the card's (optionally centered)
                    // position in the range, to rotationAll.
                    rot += IdxByCenterCfg(cardCountToCalForeach, rotateIndexInCfg, centerRotation).Mul(trueRotation);
                    Vector3 excursion = rot * Mathf.Deg2Rad;
                    var rotation = new Matrix4x4(
                        new Vector4(0f, Mathf.Cos(excursion.x) - 1, Mathf.Sin(excursion.x)),
                        new Vector4(Mathf.Sin(excursion.y), 0f, Mathf.Cos(excursion.y) - 1),
                        new Vector4(Mathf.Cos(excursion.z) - 1, Mathf.Sin(excursion.z)),
                        new Vector4(0f, 0f, 0f, 1f));
                    // Each radius axis takes a component of the card's actual size chosen by the
                    // first true flag of its Bool4 (x, then y, then z, else 1), combined by Mul
                    // with the negated rotationRadius.
                    var radius = new Vector3(GetRadiusScale(actualSize, xRadiusMode),
                        GetRadiusScale(actualSize, yRadiusMode),
                        GetRadiusScale(actualSize, zRadiusMode)).Mul(-rotationRadius);
                    pos = rotation.MultiplyPoint3x4(radius);
                }
                if (useCoveredStatus && cards[i].isCovered)
                    rot += new Vector3(0f, 0f, 180f);
                var rotQua = Quaternion.Euler(rot);//旋转，欧拉角转四元数
                var matirx = new Matrix4x4();
                // Matrix of the card's rotation and actual size with no translation; it carries
                // the index offset into the card's frame, while offsetAllAbsolute and pos are
                // added afterwards unchanged.
                matirx.SetTRS(Vector3.zero, rotQua, actualSize);//SetTRS(平移, 四元数, 缩放)
                // Per-index position: with 3 cards and centered x the x values are -1, 0, 1;
                // uncentered they are 0, 1, 2.
                var offset = IdxByCenterCfg(cardsCount, i, centerOffset);
                offset = offset + offsetAllScaled;
                offset = offset.Mul(trueOffset);

                offset = matirx.MultiplyPoint3x4(offset);
                offset = offset + offsetAllAbsolute;
                offset = offset + pos;
                transArray[i] = new TransformData() { position = offset, rotation = rotQua, scale = scale };
            }
            return transArray;
        }
        /// <summary>
        /// Returns the size component picked by the first true flag among x, y and z, or 1 when
        /// none is set, so that axis of rotationRadius is used as is.
        /// </summary>
        private float GetRadiusScale(Vector3 size, Bool4 mode)
        {
            if (mode.x)
                return size.x;
            if (mode.y)
                return size.y;
            if (mode.z)
                return size.z;
            return 1;
        }
        /// <summary>
        /// Gives index on each axis, or index minus (count-1)/2 on axes flagged in center; with
        /// count 4 the centered values are -1.5, -0.5, 0.5, 1.5.
        /// </summary>
        private Vector3 IdxByCenterCfg(int count, int index, Bool3 center)
        {
            float oIndex = index - (count - 1) / 2f;
            return new Vector3(center.x ? oIndex : index, center.y ? oIndex : index, center.z ? oIndex : index);
        }

        /// <summary>
        /// Non-negative indices pass through; negative ones count from the end and clamp at 0, so
        /// with 5 cards -1 gives 4 and -7 gives 0.
        /// </summary>
        private int CfgIdxToseqIdx(int count, int cfgIdx)
        {
            if (cfgIdx >= 0) return cfgIdx;
            return Math.Max(0, count + cfgIdx);
        }
    }

    public class CardListLayout : CardsLayout
    {
        public CardsLayoutConfig cfg;

        public override TransformData[] Calculate(CardListObject cards)
        {
            return cfg.Calculate(cards);
        }
    }

    /// <summary>
    /// Card wrapper for grouped layouts: index is the card's position in the input list, groupNo
    /// the group's order within its row as set by CalGroupNo.
    /// </summary>
    public class GroupedCard
    {
        public ICardObject card;
        public int index;
        public int groupId;
        public int groupValue;
        public int groupNo;
    }
    /// <summary>
    /// Linear layout that arranges cards by group before placing them, with optional gaps between
    /// groups and per-group selection spacing.
    /// </summary>
    public class GroupLinearLayout : LinearLayout
    {
        /// <summary>
        /// When set and groupAsCol is off, rows are built from whole groups rather than by cutting
        /// every maxNumInRow cards.
        /// </summary>
        [SerializeField]
        private bool groupNotBreak = true;

        [Header("分组参数")]
        [SerializeField]
        private Vector3 GroupMargin = Vector3.zero;

        [Header("分组分行参数")]
        [SerializeField]
        private bool groupAsCol = false;
        [SerializeField]
        private bool groupCanResort = false;

        [SerializeField]
        private bool hasSelectMargin = false;
        [SerializeField]
        private int[] validGroupValueOfSelectMargin;
        [SerializeField]
        private Vector3 selectMargin = Vector3.zero;

        /// <summary>
        /// When set, each row's column spacing is SumOfOffsetCol at the group value of its first
        /// card, divided over the row's gaps.
        /// </summary>
        [SerializeField]
        private bool FixedSumOfOffsetColByGroupValue = false;
        [SerializeField]
        private Vector3[] SumOfOffsetCol;

        public override TransformData[] Calculate(CardListObject cards)
        {
            if (cards.Count == 0) return new TransformData[0];
            //获取对卡牌分组id、分组值的转换方法
            Converter<ICardObject, int> fCardToGroupId;
            Converter<ICardObject, int> fCardToGroupValue;
            // A sorter supplies the group converters for this list; without one, the card's own
            // ValueInCards fields are used.
            if (sorter != null)
            {
                fCardToGroupId = sorter.GetCardToGroupId(cards);
                fCardToGroupValue = sorter.GetCardToGroupValue(cards);
            }
            else
            {
                fCardToGroupId = c => c.ValueInCards.groupId;
                fCardToGroupValue = c => c.ValueInCards.groupValue;
            }
            // The counter records each card's input position as it is wrapped, which CalData later
            // uses to write results back in input order.
            int i = 0;
            //转换为包装类，带有分组号、组值
            var packedCards = cards.ConvertAll(c => new GroupedCard
            {
                index = i++,
                card = c,
                groupId = fCardToGroupId(c),
                groupValue = fCardToGroupValue != null ? fCardToGroupValue(c) : 0
            });
            //根据maxNumInRow参数，根据包装类，将卡牌用两维数组排列
            int maxColCount = maxNumInRow <= 0 ? int.MaxValue : maxNumInRow;
            // groupAsCol gives one row per run of equal groupId; otherwise groupNotBreak packs
            // whole runs into rows (CombineRow) or balances them over rows (CombineRowForMinRow,
            // with groupCanResort); with neither, cards are cut every maxColCount.
            var arrayed = groupAsCol ? ArrayedCardsByGroup(packedCards) :
                (groupNotBreak ?
                    (groupCanResort ? CombineRowForMinRow(ArrayedCardsByGroup(packedCards), maxColCount) : CombineRow(ArrayedCardsByGroup(packedCards), maxColCount))
                    : ArrayedCards(packedCards, maxColCount));
            // groupNo is only computed when GroupMargin is used; otherwise it stays 0 and is not
            // read.
            if (GroupMargin != Vector3.zero)
                arrayed.ForEach(CalGroupNo);
            //获取计算列偏移的方法
            var fCalColOffset = GetCalColOffsetByGroupValue(arrayed);
            //获取计算选中的方法
            var fCalSelectMargin = GetCalSelectMargin(arrayed);

            return CalData(arrayed,
            (r, c) =>
            {
                // Terms are summed in card-size units and scaled by the card's size at the end;
                // CalData then applies the rotation matrix.
                var offset = CalAllOffset(arrayed.Count, r, arrayed[r].Count, c);
                offset += fCalColOffset(arrayed.Count, r, arrayed[r].Count, c);
                offset += CalRowOffset(arrayed.Count, r, arrayed[r].Count, c);
                offset += CalSelectOffset(arrayed[r][c].card.isSelected);
                if (fCalSelectMargin != null) offset += fCalSelectMargin(r, c);
                // A row holds the last card's groupNo + 1 groups, and the group index is spread
                // like a column index, so 3 centered groups give -1, 0, 1 times GroupMargin.
                if (GroupMargin != Vector3.zero)
                    offset += IndexToOffset(arrayed[r][arrayed[r].Count - 1].groupNo + 1, arrayed[r][c].groupNo, centerInRow).Mul(GroupMargin);
                return offset.Mul(arrayed[r][c].card.size);
            },
            (r, c) => arrayed[r][c].index,
            cards.Count);
        }
        //将卡牌按分组排列分组
        private System.Collections.Generic.List<List<GroupedCard>> ArrayedCardsByGroup(System.Collections.Generic.List<GroupedCard> cards)
        {
            // Splits the list into runs of consecutive equal groupId without reordering, so ids
            // 1,1,2,1 give rows [1,1], [2], [1].
            var arrayedTo = new List<List<GroupedCard>>();
            if (cards.Count == 0) return arrayedTo;

            var oneCardRow = new List<GroupedCard>();
            oneCardRow.Add(cards[0]);
            int lastGroupId = cards[0].groupId;
            for (int i = 1; i < cards.Count; i++)
            {
                if (cards[i].groupId != lastGroupId)
                {
                    arrayedTo.Add(oneCardRow);
                    oneCardRow = new List<GroupedCard>();
                    lastGroupId = cards[i].groupId;
                }
                oneCardRow.Add(cards[i]);
            }
            if (oneCardRow.Count > 0) arrayedTo.Add(oneCardRow);
            return arrayedTo;
        }
        //分组编号
        private void CalGroupNo(List<GroupedCard> cards)
        {
            // Numbers groups within a row by counting id changes from the left: ids 3,3,5,5,7 get
            // groupNo 0,0,1,1,2.
            if (cards.Count == 0) return;
            cards[0].groupNo = 0;
            for (int i = 1; i < cards.Count; i++)
            {
                int offset = cards[i - 1].groupNo;
                //如果id一样，就是0否则加1
                offset += cards[i].groupId == cards[i - 1].groupId ? 0 : 1;
                cards[i].groupNo = offset;
            }
        }
        //合法选择
        private bool IsValidSelected(GroupedCard c)
        {
            return c.card.isSelected && Array.FindIndex(validGroupValueOfSelectMargin, v => v == c.groupValue) >= 0;
        }

        private Func<int, int, Vector3> GetCalSelectMargin(List<List<GroupedCard>> arrayed)
        {
            if (!hasSelectMargin) return null;
            //将卡牌arrayed分组
            var valuesSel = new List<List<GroupedCard>>();
            for (int r = 0; r < arrayed.Count; r++)
            {
                valuesSel.Add(arrayed[r].FindAll(IsValidSelected));
            }
            //先求出#索引，为#计算偏移做准备
            var sortedIndex = new List<List<int>>();
            // For each row, lists 0..k-1 reversed, where k is the number of counted selected cards
            // in that row.
            for (int r = 0; r < valuesSel.Count; r++)
            {
                sortedIndex.Add(new List<int>());
                for (int c = 0; c < valuesSel[r].Count; c++)
                {
                    sortedIndex[r].Add(c);
                }
                sortedIndex[r].Reverse();
            }

            var offsets = new List<List<int>>();
            for (int r = 0; r < arrayed.Count; r++)
            {
                offsets.Add(new List<int>());
                int index = 0;
                for (int c = 0; c < arrayed[r].Count; c++)
                {
                    int offset = 0;
                    // The j-th counted card in a row gets multiplier k-1-j, so three counted cards
                    // get 2, 1, 0 times selectMargin; other cards get 0.
                    if (IsValidSelected(arrayed[r][c]))
                    {
                        offset = sortedIndex[r][index];
                        index++; ;
                    }
                    offsets[r].Add(offset);
                }
            }
            return (r, c) => {
                return offsets[r][c] * selectMargin;
            };
        }
        //根据分组值调整每列位移的函数
        private Func<int, int, int, int, Vector3> GetCalColOffsetByGroupValue(List<List<GroupedCard>> arrayed)
        {
            if (!FixedSumOfOffsetColByGroupValue) return CalColOffset;
            {
                var NewColOffset = new Vector3[arrayed.Count];
                for (int r = 0; r < arrayed.Count; r++)
                {
                    // The row's first card decides the group value; rows are non-empty here
                    // because the row builders never keep an empty row.
                    var groupValue = arrayed[r][0].groupValue;
                    var sum = groupValue >= SumOfOffsetCol.Length ? Vector3.zero : SumOfOffsetCol[groupValue];
                    var count = arrayed[r].Count;
                    // The sum is spread over count-1 gaps: sum (3,0,0) on 4 cards gives steps of
                    // 1, putting the last card 3 units from the first when uncentered; a single
                    // card's index offset is 0 anyway.
                    NewColOffset[r] = count == 1 ? sum : sum / (float)(count - 1);
                }
                return (rCount, r, cCount, c) => CalColOffset(rCount, r, cCount, c, NewColOffset[r]);
            }
        }
        private List<List<T>> CombineRow<T>(List<List<T>> arrayed, int maxColCount)
        {
            // Packs consecutive groups into rows in order, starting a new row when the next group
            // would pass maxColCount; with limit 5 and group sizes 3, 2, 4 the rows hold 5 and 4
            // cards, and an oversized group stays whole.
            if (arrayed.Count == 0) return arrayed;
            List<List<T>> resultArrayed = new List<List<T>>();
            List<T> oneRow = new List<T>();
            oneRow.AddRange(arrayed[0]);
            for (int i = 1; i < arrayed.Count; i++)
            {
                if (oneRow.Count + arrayed[i].Count > maxColCount)
                {
                    resultArrayed.Add(oneRow);
                    oneRow = new List<T>();
                }
                oneRow.AddRange(arrayed[i]);
            }
            if (oneRow.Count > 0) resultArrayed.Add(oneRow);
            return resultArrayed;
        }
        private List<List<GroupedCard>> CombineRowForMinRow(List<List<GroupedCard>> arrayed, int maxColCount)
        {
            if (arrayed.Count == 0) return arrayed;

            //多少行
            int sum = 0;
            for (int i = 0; i < arrayed.Count; i++)
            {
                sum += arrayed[i].Count;
            }
            // The row count is the card total divided by the row size, plus one. 10 cards with a
            // row size of 5 give 3 rows; rows left empty are dropped before returning.
            int rowCount = sum / maxColCount + 1;
            //用于返回的结果值
            List<List<GroupedCard>> resultArrayed = new List<List<GroupedCard>>(rowCount);
            for (int i = 0; i < rowCount; i++)
            {
                resultArrayed.Add(new List<GroupedCard>());
            }
            //重新排序
            arrayed.Sort((r1, r2) => {
                int result = r1[0].groupValue - r2[0].groupValue;
                result = result == 0 ? r1.Count - r2.Count : result;
                result = result == 0 ? r2[0].index - r1[0].index : result;
                return -result;
            });

            //现在判断是否组牌
            for (int i = 0; i < arrayed.Count; i++)
            {
                //找卡牌最少的行
                int minRowIndex = 0;
                int minRow = Int32.MaxValue;
                for (int j = 0; j < resultArrayed.Count; j++)
                {
                    if (resultArrayed[j].Count < minRow)
                    {
                        minRow = resultArrayed[j].Count;
                        minRowIndex = j;
                    }
                }
                //求出放入最少行的卡牌数目
                int putCount = minRow + arrayed[i].Count - maxColCount;
                // 最少行放不下，这时候需要拆牌
                if (putCount > 0)
                {
                    //拆牌的开始位置
                    int start = arrayed[i].Count - putCount;
                    // Fills the shortest row up to maxColCount with the group's leading cards; the
                    // rest replaces the group and i-- places it again, so a 7-card group with
                    // limit 5 puts 5 cards in row 0 and 2 in row 1.
                    resultArrayed[minRowIndex].AddRange(arrayed[i].GetRange(0, start));
                    arrayed[i] = arrayed[i].GetRange(start, putCount);
                    i--;
                }
                //否则不拆牌
                else
                {
                    resultArrayed[minRowIndex].AddRange(arrayed[i]);
                }
            }
            resultArrayed.RemoveAll(row => row.Count == 0);
            return resultArrayed;
        }
    }

    /// <summary>
    /// Places cards in rows of at most maxNumInRow, offsetting each by whole-set, column, row and
    /// selection terms in card-size units, then transforming by one rotation and CardScale matrix.
    /// </summary>
    public class LinearLayout : CardsLayout
    {
        /// <summary>
        /// Replaces the x part of IndexToOffset: Left counts from 0, Center centers, Right ends at
        /// 0, so 4 cards under Right give -3, -2, -1, 0.
        /// </summary>
        public enum HorizonAlignment
        {
            NotUsing,
            Left,
            Center,
            Right
        }
        
        #region 序列化参数
        [SerializeField]
        private float CardScale = 1f;
        [SerializeField, AllowNone]
        private Transform positoinOffsetAll;
        //基础偏移
        [SerializeField]
        private Vector3 offsetAll = Vector3.zero;
        //旋转角
        [SerializeField]
        private Vector3 rotation = Vector3.zero;
        [SerializeField]
        private bool useCoveredStatus = false;

        [Header("行内参数")]
        [SerializeField]
        private Vector3 CardMargin = new Vector3(0.4f, 1, 0);
        [SerializeField]
        protected Bool3 centerInRow = new Bool3(true, false, false);

        [Header("状态参数")]
        [SerializeField]
        private Vector3 offsetSelect = Vector3.zero;

        [Header("分行参数")]
        [SerializeField]
        private Vector3 offsetWhenMultiRow = Vector3.zero;
        public Vector3 rowMargin = new Vector3(0, 0, 1);
        [SerializeField]
        private Bool3 centerBetweenRow = new Bool3(false, false, false);
        [SerializeField]
        private Bool3 centerInNewRow = new Bool3(false, false, false);

        [SerializeField]
        protected int maxNumInRow = 0;

        [SerializeField, Tooltip("设置水平布局，同时对单行和多行生效。设置后会覆盖centerInRow相关的设置项")]
        private HorizonAlignment horizonAlignment = HorizonAlignment.NotUsing;
        #endregion

        //手动加偏移
        public void AddOffsetAll(Vector3 addValue)
        {
            offsetAll += addValue;
        }

        public override TransformData[] Calculate(CardListObject cards)
        {
            if (cards.Count == 0) return new TransformData[0];
            int maxColCount = maxNumInRow <= 0 ? Int32.MaxValue : maxNumInRow;
            // Rows are filled in list order, so CalData emits results in the same order as cards.
            var arrayed = ArrayedCards(cards, maxColCount);
            return CalData(arrayed, (r, c) => {
                return (CalAllOffset(arrayed.Count, r, arrayed[r].Count, c) +
                CalColOffset(arrayed.Count, r, arrayed[r].Count, c) +
                CalRowOffset(arrayed.Count, r, arrayed[r].Count, c) +
                CalSelectOffset(arrayed[r][c].isSelected)).Mul(arrayed[r][c].size);
            });
        }

        public int CalcRowCount(int cardCount)
        {
            // Matches the row split of ArrayedCards: 10 cards with maxNumInRow 4 give 3 rows, and
            // 0 cards still give 1.
            if (maxNumInRow <= 0) return 1;
            return Mathf.Max(1, (cardCount - 1) / maxNumInRow + 1);
        }

        protected Matrix4x4 getRotationMatrix()
        {
            var matirx = new Matrix4x4();
            matirx.SetTRS(Vector3.zero, Quaternion.Euler(rotation), CardScale * Vector3.one);
            return matirx;
        }

        protected List<List<T>> ArrayedCards<T>(List<T> cards, int maxColCount)
        {
            List<List<T>> arrayed = new List<List<T>>();
            List<T> oneRow = new List<T>();
            for (int i = 0; i < cards.Count; ++i)
            {
                // A row is closed only when another card arrives, so no empty row is added; 7
                // cards with limit 3 give rows of 3, 3 and 1.
                if (oneRow.Count >= maxColCount)
                {
                    arrayed.Add(oneRow);
                    oneRow = new List<T>();
                }
                oneRow.Add(cards[i]);
            }
            if (oneRow.Count > 0) arrayed.Add(oneRow);
            return arrayed;
        }

        protected TransformData[] CalData(System.Collections.Generic.List<List<ICardObject>> cards, System.Func<int, int, Vector3> CalOffset)
        {
            var rotQua = Quaternion.Euler(rotation);//旋转，欧拉角转四元数
            var coverRotQua = Quaternion.Euler(rotation + new Vector3(0, 0, 180));
            var transMatrix = getRotationMatrix();
            var transArray = new List<TransformData>();
            for (int rCount = 0; rCount < cards.Count; ++rCount)
            {
                for (int cCount = 0; cCount < cards[rCount].Count; ++cCount)
                {
                    var offset = transMatrix.MultiplyPoint3x4(CalOffset(rCount, cCount));
                    if (positoinOffsetAll != null)
                        offset += positoinOffsetAll.localPosition;
                    transArray.Add(new TransformData()
                    {
                        position = offset,
                        rotation = (useCoveredStatus && cards[rCount][cCount].isCovered) ? coverRotQua : rotQua,
                        scale = Vector3.one * CardScale
                    });
                }
            }
            return transArray.ToArray();
        }
        /// <summary>
        /// Grouped overload: rows may be reordered, so each result is stored at CalIndex(r, c), the
        /// card's input index, in an array of size sum.
        /// </summary>
        protected TransformData[] CalData(List<List<GroupedCard>> cards,
            Func<int, int, Vector3> CalOffset,
            Func<int, int, int> CalIndex, int sum)
        {
            var rotQua = Quaternion.Euler(rotation);//旋转，欧拉角转四元数
            var coverRotQua = Quaternion.Euler(rotation + new Vector3(0, 0, 180));
            var transMatrix = getRotationMatrix();
            var transArray = new TransformData[sum];
            for (int rCount = 0; rCount < cards.Count; ++rCount)
            {
                for (int cCount = 0; cCount < cards[rCount].Count; ++cCount)
                {
                    var index = CalIndex(rCount, cCount);
                    var offset = transMatrix.MultiplyPoint3x4(CalOffset(rCount, cCount));
                    if (positoinOffsetAll != null)
                        offset += positoinOffsetAll.localPosition;

                    transArray[index] = new TransformData()
                    {
                        position = offset,
                        rotation = (useCoveredStatus && cards[rCount][cCount].card.isCovered) ? coverRotQua : rotQua,
                        scale = Vector3.one * CardScale
                    };
                }
            }
            return transArray;
        }
        protected Vector3 CalSelectOffset(bool isSelected)
        {
            return isSelected ? offsetSelect : Vector3.zero;
        }

        protected Vector3 CalColOffset(int rCount, int r, int cCount, int c)
        {
            return CalColOffset(rCount, r, cCount, c, CardMargin);
        }
        protected Vector3 CalColOffset(int rCount, int r, int cCount, int c, Vector3 CardMargin)
        {
            // The first row uses centerInRow and later rows centerInNewRow; the margin is
            // CardMargin or a per-row value from GetCalColOffsetByGroupValue.
            return IndexToOffset(cCount, c, r == 0 ? centerInRow : centerInNewRow).Mul(CardMargin);
        }
        protected Vector3 CalRowOffset(int rCount, int r, int cCount, int c)
        {
            return IndexToOffset(rCount, r, centerBetweenRow).Mul(rowMargin);
        }

        protected Vector3 CalAllOffset(int rCount, int r, int cCount, int c)
        {
            if (rCount <= 1) return offsetAll;
            return offsetWhenMultiRow;
        }

        protected Vector3 IndexToOffset(int count, int index, Bool3 center)
        {
            // The centered value is index - (count-1)/2, so 3 items give -1, 0, 1; when
            // horizonAlignment is set it decides the x component instead of center.x.
            float oIndex = index - (count - 1) / 2f;
            return new Vector3(horizonAlignment == HorizonAlignment.NotUsing ? (center.x ?
                                    oIndex : index) : Index2OffsetHorizontal(count, index, horizonAlignment),
                 center.y ? oIndex : index, center.z ? oIndex : index);
        }

        protected float Index2OffsetHorizontal(int count, int index, HorizonAlignment align)
        {
            switch (align)
            {
                case HorizonAlignment.Center:
                    return index - (count - 1) / 2f;
                case HorizonAlignment.Left:
                    return (float)index;
            }
            // Reached for Right (and NotUsing, which IndexToOffset never passes here): the last
            // item sits at 0.
            return index - (count - 1);
        }
    }
}
