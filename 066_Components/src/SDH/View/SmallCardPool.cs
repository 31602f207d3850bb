/*
 * Lays out small card sprites in rows inside a RectTransform and animates their arrival. Each card
 * is as tall as the pool; a row holds as many cards as fit across, and further rows stack
 * downward, one pool height apart. SetCards clears and rebuilds every row. AddCards builds new
 * cards into temporary rows that start in the last row's free space and fades them in a gap away.
 * It then slides old and new cards into place, punches the old ones aside and merges the temporary
 * rows into _rows.
 */
namespace SDH.View
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using ChinesePokerAI;
    using GameBase;
    using Common.Card;
    using Components.Effects;
    using DG.Tweening;
    using Cheers;
    using Components.Attributes;
    using PokerGames.UI;

    [PrettyLog.Provider("Small Card Pool", "", "pink", "")]
    public class SmallCardPool : MonoBehaviour
    {
        /// <summary>
        /// The creator uses the config when it is set, otherwise the atlas.
        /// </summary>
        [SerializeField, AllowNone] Texture2D _smallPokerAtlas;
        [SerializeField, AllowNone] SmallCardConfig _smallPokerConfig;
        [SerializeField] Vector2 _slideInVector = new Vector2(0, 50);
        [SerializeField] Vector2 _slideOutVector = new Vector2(0, -50);
        /// <summary>
        /// Offset from the end of the existing cards where added cards appear before sliding into
        /// place.
        /// </summary>
        [SerializeField] Vector2 _addedGap = new Vector2(50, 0);
        /// <summary>
        /// Punch strength per added card: three cards added to a row push by 15 units at the
        /// default of 5.
        /// </summary>
        [SerializeField] float _unitForce = 5;
        /// <summary>
        /// Length of the slide into place; the punch lasts 0.6 of it and starts after 0.4 of it.
        /// </summary>
        [SerializeField] float _addedMoveDuration = 0.5f;
        [SerializeField] Alignment _alignment = Alignment.Right;
        /// <summary>
        /// Committed rows; each row's index must equal its position here, since MergeRows looks
        /// rows up by index.
        /// </summary>
        List<Row> _rows = new List<Row>();
        SmallCardCreator _smallCardCreator;
        /// <summary>
        /// Built on first use and kept, so later changes to the config or atlas do not rebuild it.
        /// </summary>
        SmallCardCreator smallCardCreator
        {
            get
            {
                if (_smallCardCreator == null)
                {
                    _smallCardCreator = _smallPokerConfig != null
                        ? new SmallCardCreator(_smallPokerConfig)
                        : new SmallCardCreator(_smallPokerAtlas);
                }
                return _smallCardCreator;
            }
        }

        public RectTransform rectTransform
        {
            get
            {
                return this.transform as RectTransform;
            }
        }
        private Vector2 PoolSize
        {
            get
            {
                return rectTransform.rect.size;
            }
        }
        /// <summary>
        /// Scaled to the pool's height and re-read on every access, so the cards follow resizing.
        /// </summary>
        private Vector2 SpriteSize
        {
            get
            {
                return smallCardCreator.GetSpriteSizeByHeight(PoolSize.y);
            }
        }
        /// <summary>
        /// Example: a 300-wide pool with 20-wide sprites fits 15 cards per row.
        /// </summary>
        private int CardCountPerRow
        {
            get
            {
                return Mathf.FloorToInt(PoolSize.x / SpriteSize.x);
            }
        }
        private int LastRowIndex
        {
            get
            {
                return _rows.Count - 1;
            }
        }
        /// <summary>
        /// On an empty pool, reading this adds an empty row 0 to _rows, so callers always get a
        /// row.
        /// </summary>
        private Row LastRow
        {
            get
            {
                if (LastRowIndex < 0 || LastRowIndex >= _rows.Count)
                {
                    _rows.Add(Row.MakeEmpty(this, 0));
                }
                return _rows[LastRowIndex];
            }
        }
        /// <summary>
        /// Right alignment gives the pool's right edge at the last row's height; left alignment
        /// gives the x just past that row's cards.
        /// </summary>
        private Vector2 LastRowRightEnd
        {
            get
            {
                return LastRow.GetRowRightEnd(_alignment);
            }
        }

        public TCardNo[] cards;

        /// <summary>
        /// Destroy is deferred and only works while playing, so edit mode uses DestroyImmediate.
        /// </summary>
        public void Clear()
        {
            foreach (var row in _rows)
            {
                row.Foreach(cardRect =>
                {
                    if (Application.isPlaying)
                    {
                        Destroy(cardRect.gameObject);
                    }
                    else
                    {
                        DestroyImmediate(cardRect.gameObject);
                    }
                });
                row.Clear();
            }
            _rows.Clear();
            // 在编辑器状态下，可能有还没清除的笨拉圾
            if (Application.isEditor)
            {
                // Leftover children are removed as well, walking from the last index down so
                // immediate removal does not shift the ones still to visit.
                for (var i = this.transform.childCount - 1; i >= 0; i--)
                {
                    if (Application.isPlaying)
                    {
                        Destroy(this.transform.GetChild(i).gameObject);
                    }
                    else
                    {
                        DestroyImmediate(this.transform.GetChild(i).gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// After Clear, reading LastRowRightEnd re-creates an empty row 0. The first new row
        /// therefore starts from the right edge, or from x 0 when left-aligned.
        /// </summary>
        public void SetCards(TCardNo[] cards, bool playAnim)
        {
            Clear();
            if(cards == null || cards.Length == 0)
            {
                return;
            }
            var cardRects = new List<RectTransform>();
            // 创建花色图
            foreach (var cardno in cards)
            {
                var newCard = MakeSmallCard(cardno, playAnim);
                cardRects.Add(newCard);
            }            
            // _rows is the out argument, so the rows from MakeRows replace the pool's list,
            // dropping that empty row 0.
            PlayFadeIn(cardRects, LastRowRightEnd, _alignment, true, out _rows, playAnim);
        }

        public void AddCards(TCardNo[] cards, bool playAnim)
        {
            if (cards == null || cards.Length == 0)
            {
                return;
            }
            var cardRects = new List<RectTransform>();
            // 创建花色图
            foreach (var cardno in cards)
            {
                // Added cards always get the slide-fade effect, whatever playAnim is.
                var newCard = MakeSmallCard(cardno);
                cardRects.Add(newCard);
            }

            List<Row> addedRows;
            // The last row's end is used while that row has room. Otherwise it is an empty next
            // row's end: x 0 when left-aligned, the pool's right edge when right-aligned. Either
            // way it is pushed on by _addedGap.
            var pivot = (LastRow.Count < CardCountPerRow
                ? LastRowRightEnd // 直接加在最后一行
                : Row.MakeEmpty(this, LastRowIndex + 1).GetRowRightEnd(_alignment)) + _addedGap; // 加在新行
            
            // New cards are laid out left to right from the pivot; with autoPivotX false, overflow
            // rows keep that x and take only their own y.
            var fadeInSequence = PlayFadeIn(cardRects, pivot, Alignment.Left, false, out addedRows, playAnim);
            Tween repositionSequence = null;
            // Old cards move only when new cards share the last row. Right-aligned rows shift left
            // by the added width; for example, three 20-wide cards in a 300-wide pool make the old
            // cards end at 240. Left-aligned rows stay at x 0.
            if (addedRows.Any(r => r.index == LastRowIndex))
            {
                var newRowRightEnd = _alignment == Alignment.Right
                    ? LastRowRightEnd + Vector2.left * addedRows[0].width // 加在原行，重新定位
                    : LastRow.GetRowRightEnd(_alignment, 0);
                repositionSequence = PlayReposition(LastRow, newRowRightEnd, _alignment, playAnim);
            }
            // Runs before MergeRows because it reads LastRow and LastRowRightEnd as they were
            // before the new cards joined.
            var strikeSequence = PlayAddedAndStrike(addedRows, _alignment, LastRow, playAnim);
            MergeRows(addedRows);
            if(playAnim)
            {
                // The fade-in and the old row's shift run together, then the slide and the punch;
                // without animation, every position was already set directly.
                DOTween.Sequence()
                    .Append(fadeInSequence)
                    .Join(repositionSequence)
                    .Append(strikeSequence);
            }
        }

        /// <summary>
        /// Added rows at an existing index are appended to that row, and the rest are added at the
        /// end. Because MakeRows numbers them consecutively, index still matches list position.
        /// </summary>
        void MergeRows(List<Row> addedRows)
        {
            foreach (var row in addedRows)
            {
                if (row.index <= LastRowIndex) // Merge
                {
                    _rows[row.index].Append(row);
                }
                else // New row directly
                {
                    _rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Returns the fade sequence, or null when there is no animation or no card. All cards fade
        /// in together.
        /// </summary>
        Sequence PlayFadeIn(IEnumerable<RectTransform> cardRects, Vector2 pivot, Alignment alignment, bool autoPivotX, out List<Row> rows, bool playAnim)
        {
            if (cardRects == null || cardRects.Count() == 0)
            {
                rows = new List<Row>();
                return null;
            }
            rows = MakeRows(cardRects, pivot, alignment, autoPivotX);
            var tween = DOTween.Sequence();
            foreach (var row in rows)
            {
                ForeachCardPos(row, row.calculatedPositions, (rect, pos) =>
                {
                    rect.anchoredPosition = pos;
                    if (playAnim) // 飞入，显示
                    {
                        var fadeInOut = rect.GetComponent<FadeInOutEffect>();
                        fadeInOut.Initialize(force: true);
                        tween.Join(fadeInOut.FadeIn());
                    }
                    else // 直接显示
                    {
                        rect.gameObject.SetActive(true);
                    }
                });
            }
            if (!playAnim)
            {
                return null;
            }
            return tween;
        }

        /// <summary>
        /// 重新定位某一行的牌
        /// <para>注意：不会重新分配行！如果这一行因位置改变而导致不应再只有这么少牌……没有处理</para>
        /// </summary>
        /// <param name="row">操作的行</param>
        /// <param name="pivot">锚点（此处锚点意为牌行的基准点在控件中的位置）</param>
        /// <param name="alignment">行的牌排列方式</param>
        /// <param name="playAnim">是否动画移动</param>
        /// <param name="ease">缓动类型</param>
        /// <returns></returns>
        Sequence PlayReposition(Row row, Vector2 pivot, Alignment alignment, bool playAnim, Ease ease = Ease.Unset)
        {
            if (row == null || row.Count == 0)
            {
                return null;
            }
            // Positions are recomputed first, then either tweened to over _addedMoveDuration or
            // applied at once.
            RepositionRow(row, pivot, alignment);
            var tween = DOTween.Sequence();
            ForeachCardPos(row, row.calculatedPositions, (rect, pos) =>
            {
                if (playAnim) // 移动到新位置
                {
                    tween.Join(
                        rect.DOAnchorPos(pos, _addedMoveDuration)
                        .SetEase(ease));
                }
                else // 直接放到新位置
                {
                    rect.anchoredPosition = pos;
                }
            });
            if (!playAnim)
            {
                return null;
            }
            return tween;
        }

        /// <summary>
        /// 给变乱的新牌填补摆好位置后铲过去的动作
        /// </summary>
        /// <param name="addedRows">新牌所在的行（们）</param>
        /// <param name="alignment">行牌排列方式</param>
        /// <param name="strikeRow">修改过的旧行，参与铲过去动作</param>
        /// <param name="playAnim">是否变乱</param>
        /// <returns></returns>
        Sequence PlayAddedAndStrike(IEnumerable<Row> addedRows, Alignment alignment, Row strikeRow, bool playAnim)
        {
            if (addedRows == null || addedRows.Count() == 0)
            {
                return null;
            }
            var tween = DOTween.Sequence();
            // 铲新
            foreach (var row in addedRows)
            {
                Vector2 rightEnd;
                if (strikeRow != null && row.index == strikeRow.index) // 如果添加到了原有牌堆上，那么基准点不同
                {
                    // Right-aligned, the old cards have shifted left, so the new ones end at the
                    // pool edge. Left-aligned, they start at the old row's width, which is still
                    // unmerged.
                    rightEnd = LastRowRightEnd;
                }
                else // 添加到新牌堆上
                {
                    // A row of its own starts at its edge: the pool's right edge when
                    // right-aligned, x 0 when left-aligned.
                    rightEnd = row.GetRowRightEnd(alignment, 0);
                }
                // New cards slide with a bounce from their gapped fade-in spots; without
                // animation, this call sets their final positions.
                var rowSequence = PlayReposition(row, rightEnd, alignment, playAnim, Ease.OutBounce);
                if (playAnim)
                {
                    tween.Join(rowSequence);
                }
            }
            // 铲旧
            if (playAnim && strikeRow != null && strikeRow.Count() > 0)
            {
                var firstAddedRow = addedRows.First();
                if (firstAddedRow.index == strikeRow.index)
                {
                    // Points from the first new card to the last old card, so away from the new
                    // cards, e.g. (-1, 0) for a horizontal row. It is scaled by the number of
                    // cards added to that row.
                    var unitStrikeVector = (strikeRow.calculatedPositions.Last() - firstAddedRow.calculatedPositions.First()).normalized;
                    var forceVector = unitStrikeVector * _unitForce * firstAddedRow.Count();
                    var strikeTween = PlayCardStrike(strikeRow, forceVector);
                    // Delayed 0.2 s at the default duration, so the push starts as the new cards
                    // arrive.
                    tween.Join(strikeTween.SetDelay(_addedMoveDuration * 0.4f));
                }
            }
            if (!playAnim)
            {
                return null;
            }
            return tween;
        }
        
        /// <summary>
        /// Every card gets the same offset over 0.6 of the move duration; elasticity 1 lets each
        /// card swing back past its start.
        /// </summary>
        Tween PlayCardStrike(IEnumerable<RectTransform> cardRects, Vector2 force)
        {
            var tween = DOTween.Sequence();
            foreach (var rect in cardRects)
            {
                tween.Join(
                    rect
                    .DOPunchAnchorPos(
                        force,
                        _addedMoveDuration * 0.6f,
                        elasticity: 1)
                    .SetEase(Ease.InBounce));
            }
            return tween;
        }

        /// <summary>
        /// Anchor and pivot sit at the left-middle, so anchoredPosition x counts from the pool's
        /// left edge and y from its vertical centre, matching the row coordinates.
        /// </summary>
        RectTransform MakeSmallCard(TCardNo cardno, bool playAnim = true)
        {
            var cardGO = smallCardCreator.CreateSprite(cardno, this.transform);
            var rt = cardGO.transform as RectTransform;
            rt.anchorMin = new Vector2(0, 0.5f);
            rt.anchorMax = new Vector2(0, 0.5f);
            rt.pivot = new Vector2(0, 0.5f);
            if (playAnim)
            {
                var slideFade = rt.gameObject.AddComponent<SlideFadeInOutEffect>();
                slideFade.slideInVector = _slideInVector;
                slideFade.slideOutVector = _slideOutVector;
            }
            return rt;
        }
        
        /// <summary>
        /// Fills the last committed row's free slots first, then full rows, and returns the rows
        /// without adding them to _rows. Example: with 15 per row, a last row of 12 and 5 new
        /// cards, this gives a row of 3 at the last index and a row of 2 at the next.
        /// </summary>
        List<Row> MakeRows(IEnumerable<RectTransform> cardRects, Vector2 pivot, Alignment alignment, bool autoPivotX = true, bool autoPivotY = true)
        {
            List<Row> rows = new List<Row>();
            if(cardRects == null)
            {
                return rows;
            }
            var spriteSize = SpriteSize;

            var index = 0;
            var totalCount = cardRects.Count();
            var countLimitPerRow = CardCountPerRow;
            var countOfCurrentRow = countLimitPerRow - LastRow.Count;
            var rowIndex = LastRowIndex;
            Action addRow = () =>
            {
                ++rowIndex;
                countOfCurrentRow = countLimitPerRow;
            };
            // The last row is already full, so layout starts at the next index.
            if (countOfCurrentRow <= 0)
            {
                addRow();
            }
            while (index < totalCount)
            {
                // 该行的牌数量在牌数量多的时候比较为满，在牌少的时候要少于设置的上限
                countOfCurrentRow = Mathf.Min(totalCount - index, countOfCurrentRow);
                var row = AddRowToCollection(rows, rowIndex, countOfCurrentRow);
                row.width = countOfCurrentRow * spriteSize.x;

                if (rowIndex > LastRowIndex) // 是一整个新行，因此锚点是锚点到基准点在Row中的相对位置
                {
                    var pivotOnRowX = row.GetRowRightEnd(alignment, 0);
                    // A brand-new row moves the pivot to that row's edge. autoPivotX and
                    // autoPivotY choose which coordinates are taken, and the changed pivot carries
                    // on to later rows.
                    if (autoPivotX)
                    {
                        pivot.x = pivotOnRowX.x;
                    }
                    if (autoPivotY)
                    {
                        pivot.y = pivotOnRowX.y;
                    }
                }

                // Example: a right-aligned pivot at x 300 with a width of 60 starts the row at x
                // 240, so the cards end at the pivot.
                row.alignedStartPos = CalculatePositionOfAlignment(pivot, alignment, row.width);

                var cardPos = row.alignedStartPos;
                for (var i = 0; i < countOfCurrentRow; ++i)
                {
                    var rect = cardRects.ElementAt(index);
                    row.Add(rect);
                    // calculatedPositions lines up by index with the row's cards, one position per
                    // card.
                    row.calculatedPositions[i] = cardPos;
                    rect.sizeDelta = spriteSize;
                    cardPos.x += spriteSize.x;
                    ++index;
                }
                addRow();
            }
            return rows;
        }

        /// <summary>
        /// 按之前计算好的各牌在row中相关位置、偏第一个位置的起始位置，移动这些牌到新位置；
        /// <para>但实际上不会改变任何实际朝向，只发出移动命令。这是因为可能需要得知所有牌行移动结束时间。</para>
        /// </summary>
        /// <param name="row">牌行对象</param>
        /// <param name="pivot">新的锚点位置——也就是牌行基准位与控件相对位置</param>
        /// <param name="alignment">牌行的对齐方式</param>
        void RepositionRow(Row row, Vector2 pivot, Alignment alignment)
        {
            // Same layout as MakeRows for a row that already holds its cards, re-reading the
            // sprite size from the pool's current height.
            var spriteSize = smallCardCreator.GetSpriteSizeByHeight(PoolSize.y);
            var startPos = row.alignedStartPos = CalculatePositionOfAlignment(pivot, alignment, row.width);
            for (var i = 0; i < row.Count; ++i)
            {
                var rect = row.ElementAt(i);
                row.calculatedPositions[i] = startPos;
                rect.sizeDelta = spriteSize;
                startPos.x += spriteSize.x;
            }
        }

        /// <summary>
        /// 按对齐方式取宽度左端（左对齐则原坐标）
        /// </summary>
        /// <param name="pivot"></param>
        /// <param name="alignment"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        Vector2 CalculatePositionOfAlignment(Vector2 pivot, Alignment alignment, float width)
        {
            if (alignment == Alignment.Right)
            {
                return pivot + Vector2.left * width;
            }
            return pivot;
        }

        Row AddRowToCollection(List<Row> collection, int index, int capacity)
        {
            var row = new Row(this, index, capacity);
            collection.Add(row);
            return row;
        }

        /// <summary>
        /// Positions must have at least as many entries as there are cards.
        /// </summary>
        private void ForeachCardPos(IEnumerable<RectTransform> cardRects, IEnumerable<Vector2> positions, System.Action<RectTransform, Vector2> onPlaced = null)
        {
            for (var i = 0; i < cardRects.Count(); ++i)
            {
                var rect = cardRects.ElementAt(i);
                var pos = positions.ElementAt(i);
                onPlaced?.Invoke(rect, pos);
            }
        }

        [ClickMe("摆牌")]
        private void BaiPai()
        {
            SetCards(cards, playAnim: false);
        }

        enum Alignment
        {
            Left = 0,
            Right = 1,
        }

        class Row : List<RectTransform>
        {
            public int index;
            public float width;
            public Vector2 alignedStartPos;
            public Vector2[] calculatedPositions;
            private SmallCardPool _pool;

            /// <summary>
            /// Row n sits n pool heights below row 0, which is centred vertically in the pool.
            /// </summary>
            float RowY
            {
                get { return _pool.PoolSize.y * -index; }
            }

            public Vector2 LeftEnd
            {
                get { return new Vector2(0, RowY); }
            }

            public static Row MakeEmpty(SmallCardPool pool, int index)
            {
                return new Row(pool, index, 0);
            }

            public Row(SmallCardPool pool, int index, int capacity) : base(capacity)
            {
                this._pool = pool;
                this.index = index;
                this.calculatedPositions = new Vector2[capacity];
            }

            public void Foreach(System.Action<RectTransform> action)
            {
                foreach (var rect in this)
                {
                    action?.Invoke(rect);
                }
            }

            /// <summary>
            /// Right alignment always gives the pool's right edge, whatever the width. Left
            /// alignment gives the row's width, or overrideWidth when one is given (NaN means
            /// none), so passing 0 yields x 0.
            /// </summary>
            public Vector2 GetRowRightEnd(Alignment alignment, float overrideWidth = float.NaN)
            {
                var rowY = RowY;
                if (alignment == Alignment.Right)
                {
                    return new Vector2(_pool.PoolSize.x, rowY);
                }
                else
                {
                    return new Vector2(float.IsNaN(overrideWidth) ? width : overrideWidth, rowY);
                }
            }

            /// <summary>
            /// 把另一组添加进来
            /// </summary>
            /// <param name="another"></param>
            public void Append(Row another)
            {
                // Keeps one position per card, in card order, by concatenating both position
                // arrays.
                this.AddRange(another);
                this.width += another.width;
                var newCalc = new Vector2[this.Count];
                var length = calculatedPositions.Length;
                var otherLength = another.calculatedPositions.Length;
                Array.Copy(this.calculatedPositions, newCalc, length);
                Array.Copy(another.calculatedPositions, 0, newCalc, length, otherLength);
                this.calculatedPositions = newCalc;
            }
        }
    }

}
