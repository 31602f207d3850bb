/*
 * Builds the draw order for a round by walking every wall's children into one list, then hands out
 * tiles from both ends of that list. InitTiles must run before any draw or FindBirdTile call: it
 * fills _tiles, clears _pickedIndices and sets the two cursors, _headIndex for the front and
 * _endIndex for the back. Each draw records the positions it takes, then moves the cursors past
 * positions already taken, so front and back draws can interleave. Codes queued by QueueTileCodes
 * are written onto shown draws in FIFO order. Discarded tiles are tracked separately for theming
 * and lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Components;
using Components.Attributes;
using Components.Avatar;
using Components.Card;
using MahjongGames.Common;
using MahjongGames.Common.Tiles.Theme;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Mahjong
{
    public class TileManager : MonoBehaviour, ITileThemeConsumer
    {
        /// <summary>
        /// Cached scene instance, found lazily by Instance and reset in OnDestroy.
        /// </summary>
        private static TileManager _instance;
        /// <summary>
        /// Discards in the order they were added; the last element is the most recent one.
        /// </summary>
        private readonly List<Tile> _discardedTiles = new();
        /// <summary>
        /// Draw order built by InitTiles; the cursors and _pickedIndices hold positions in this
        /// list, not wall child indices.
        /// </summary>
        private readonly List<Tile> _tiles = new List<Tile>();

        /// <summary>
        /// Positions in _tiles already handed out from either end; InitTiles clears it, Clear does
        /// not.
        /// </summary>
        [SerializeField] private List<int> _pickedIndices = new();
        /// <summary>
        /// Codes waiting to be written onto the next shown draws, used first in, first out.
        /// </summary>
        private readonly Queue<int> _tileCodesQ = new();

        [SerializeField]
        private Tile TilePrefab;

        public int TotalTileCount = 108;
        public float moveToHandDuration = 0.2f;
        public float arrangeHandDuration = 0.3f;
        public TileRenderStyleManager FrontRenderStyleManager;
        public TileRenderStyleManager BackRenderStyleManager;

        public TileQualityConfig tileQualityConfig;

        [AllowNone] public Walls Walls;
        [AllowNone] public Hands Hands;
        [AllowNone] public DiscardArea Discards;

        public static TileManager Instance
        {
            get
            {
                // Unity's overloaded null check also treats a destroyed object as null, so the
                // search runs again in that case.
                if (_instance == null)
                {
                    _instance = FindObjectOfType<TileManager>();
                }

                return _instance;
            }
        }

        public TileQualityConfig.TextureSetting ActiveTextureSetting => tileQualityConfig.ActiveTextureSetting;

        public Tile InstantiateTile()
        {
            return TilePrefab.Instantiate();
        }

        public void ApplyTheme(TileTheme tileTheme)
        {
            //设置对象池中的prefab牌的主题；影响此后生成的牌。
            TilePrefab.ApplyTheme(tileTheme, false);

            // Covers the winds numbered from WindDirection.South's value up to 3, theming that
            // wind's wall and hand.
            for (int i = (int)WindDirection.South; i < 4; i++)
            {
                var wind = (WindDirection)i;
                Walls[wind].ApplyTheme(tileTheme);
                Hands[wind].ApplyTheme(tileTheme);
            }

            // Discarded tiles tracked here are themed as well.
            _discardedTiles.ForEach(t => { t.ApplyTheme(tileTheme); });
        }

        public void ApplyLayout(TileLayoutConfig.LayoutSetting layoutSetting)
        {
            var handLayouts = layoutSetting.handLayouts;
            if (handLayouts != null)
            {
                // Only directions listed in the setting change; the null-conditional call skips a
                // direction whose hand is null.
                foreach (var layout in handLayouts)
                {
                    Hands[layout.direction]?.SetLayout(layout);
                }
            }

            var wallsLayout = layoutSetting.wallsLayout;
            if (wallsLayout != null)
            {
                Walls.SetLayout(wallsLayout);
            }

            var discardsLayout = layoutSetting.discardLayout;
            if (discardsLayout != null)
            {
                Discards.SetLayout(discardsLayout);
            }
        }

        public Vector3 TileSize => TilePrefab.TileSize;

        /// <summary>
        /// Null when nothing has been discarded.
        /// </summary>
        public Tile LastDiscardedTile
        {
            get { return _discardedTiles.LastOrDefault(); }
        }

        void OnDestroy()
        {
            _instance = null;
        }

        /// <summary>
        /// Each area is cleared only if assigned. The draw list and head cursor reset here, while
        /// _pickedIndices and _endIndex keep their values until InitTiles runs.
        /// </summary>
        public void Clear()
        {
            if (Walls != null)
            {
                Walls.Clear();
            }

            if (Hands != null)
            {
                Hands.Clear();
            }

            if (Discards != null)
            {
                Discards.Clear();
            }

            _tiles.Clear();
            _headIndex = 0;
            _discardedTiles.Clear();
            if (AvatarBuiltInAnim.Current != null)
            {
                AvatarBuiltInAnim.Current.Clear();
            }
        }

        /// <summary>
        /// Walks backward from the tile just before the skipped stacks, wrapping to the wall given
        /// by NextWind(true) whenever the index drops below zero, and stops at the position right
        /// after the start. Example with 24-tile walls and skippedStackCount 3: startIndex is
        /// (12-3)*2-1 = 17 and the end is 18 on the same wall, so the list runs 17, 16, …, 0, then
        /// around the other walls, and ends at 18. Missing tiles are logged and left out, so every
        /// later position shifts down by one.
        /// </summary>
        public void InitTiles(WindDirection startWind, int skippedStackCount)
        {
            //选第一牌开始的牌墙
            TileWall tileWall = Walls[startWind];

            //选抽牌起始index
            int startIndex = (tileWall.StackCount - skippedStackCount) * 2 - 1; //单数墩
            // A skip count larger than the stack count makes the index negative; it wraps onto the
            // neighbouring wall, so -1 becomes that wall's last index.
            if (startIndex < 0)
            {
                startWind = startWind.NextWind(true); //东庄嵌东牌时，没有完整一墩
                tileWall = Walls[startWind];
                startIndex = tileWall.TileCount + startIndex;
            }

            WindDirection endWind = startWind;
            int endIndex = startIndex + 1;
            // When the start is the wall's last tile, the end lands on index 0 of the wall given
            // by NextWind(false), because TileCount - TileCount is 0.
            if (endIndex >= tileWall.TileCount) //刚好有一墩完整
            {
                endWind = endWind.NextWind(false);
                endIndex = tileWall.TileCount - endIndex;
            }

            _tiles.Clear();
            _headIndex = 0;
            _pickedIndices.Clear();

            var wind0 = startWind;
            var index0 = startIndex;
            var wall0 = tileWall;
            while (true)
            {
                if (index0 < 0)
                {
                    wind0 = wind0.NextWind(true);
                    wall0 = Walls[wind0];
                    index0 = wall0.TileCount + index0;
                }

                Tile tile0 = wall0.GetTile(index0);

                if (tile0 == null)
                {
                    DebugWrapper.LogErrorFormat("Tile component is not found: {0},{1}", wind0, index0);
                    App.uniReport.ReportStatisticsEvent("麻将", "从牌墙构建拿牌列表错误",
                        string.Format("{0}-{1}", wind0, index0)
                    );
                }
                else
                {
                    _tiles.Add(tile0);
                }

                // The end check runs after the add, so the end position itself is included in the
                // list.
                if (wind0 == endWind && index0 == endIndex)
                {
                    break;
                }

                index0--;
            }

            // The back cursor starts at the last collected position.
            _endIndex = _tiles.Count - 1;
        }

        /// <summary>
        /// All positions in the range are recorded as picked at once, but the result is a deferred
        /// Skip/Take over _tiles, so tiles are read only when the caller enumerates it.
        /// </summary>
        private IEnumerable<Tile> PickTiles(int startIndex, int tileCount)
        {
            IEnumerable<Tile> tiles = _tiles.Skip(startIndex).Take(tileCount);
            for (int i = startIndex; i < startIndex + tileCount; i++)
            {
                _pickedIndices.Add(i);
            }

            return tiles;
        }

        private Tile PickSingleTile(int index)
        {
            _pickedIndices.Add(index);
            return _tiles[index];
        }

        [SerializeField] private int _headIndex;

        /// <summary>
        /// Starts at _headIndex + plus and steps forward over picked positions, stopping at the
        /// first free one or at _endIndex. Example: head 4, plus 4, with 8 and 9 picked and end 20,
        /// gives a head of 10.
        /// </summary>
        private void MoveHeadIndex(int plus)
        {
            var ii = _headIndex + plus;
            for (; ii < _endIndex; ii++)
            {
                if (!_pickedIndices.Contains(ii))
                {
                    break;
                }
            }

            _headIndex = ii;
        }

        [SerializeField] private int _endIndex;

        /// <summary>
        /// Mirrors MoveHeadIndex: steps back from _endIndex - minus over picked positions, stopping
        /// at the first free one or at _headIndex.
        /// </summary>
        private void MoveEndIndex(int minus)
        {
            var ii = _endIndex - minus;
            for (; ii > _headIndex; ii--)
            {
                if (!_pickedIndices.Contains(ii))
                {
                    break;
                }
            }

            _endIndex = ii;
        }

        /// <summary>
        /// Takes two stacks, four positions, from the front. Codes are applied while the result is
        /// enumerated, so they land on exactly these four tiles.
        /// </summary>
        public IEnumerable<Tile> Draw2Stacks(bool isShown)
        {
            var count = 2 * 2;
            IEnumerable<Tile> tiles = PickTiles(_headIndex, count);
            if (isShown)
            {
                SetTileCodeByQueue(tiles);
            }

            MoveHeadIndex(count);
            return tiles;
        }

        /// <summary>
        /// Takes the head position and the one four further on, for example 0 and 4, then moves the
        /// head by one; later head moves skip position 4 because it is already recorded.
        /// </summary>
        public Tile[] DrawDealerSkippingTiles(bool isShown)
        {
            var tiles = new Tile[2];
            tiles[0] = PickSingleTile(_headIndex);
            tiles[1] = PickSingleTile(_headIndex + 4);
            if (isShown)
            {
                SetTileCodeByQueue(tiles);
            }

            MoveHeadIndex(1);
            return tiles;
        }

        public Tile DrawSingle(bool isShown)
        {
            var tile = PickSingleTile(_headIndex);
            if (isShown)
            {
                SetTileCodeByQueue(tile);
            }

            MoveHeadIndex(1);
            return tile;
        }

        /// <summary>
        /// Back draws take the top of the last stack first. With _endIndex 9 and 8 free, it takes 8
        /// and leaves the cursor at 9. The next call sees 8 picked, takes 9, then moves the cursor
        /// back two and past any picked positions.
        /// </summary>
        public Tile DrawSingleFromBack(bool isShown)
        {
            //换牌时，可能下标到了墩下层（临近摸牌高亮结束）
            //是否末牌墩已抽取
            bool isEndOfATop = _pickedIndices.Contains(_endIndex - _endIndex % 2);
            //末牌是否墩下位
            bool isEndBottomOfAStack = _endIndex % 2 != 0 && !isEndOfATop;
            int tileIndex = isEndBottomOfAStack ? _endIndex - 1 : _endIndex;
            // A chosen position outside the list returns null without recording a pick.
            if (tileIndex < 0 || tileIndex >= _tiles.Count)
            {
                return null;
            }

            Tile tile = PickSingleTile(tileIndex);
            if (isShown)
            {
                SetTileCodeByQueue(tile);
            }

            if (!isEndBottomOfAStack)
            {
                MoveEndIndex(2);
            }

            // The head is rechecked because a back draw may have taken the position the head
            // points at.
            MoveHeadIndex(0);
            return tile;
        }

        /// <summary>
        /// Takes the stack stacksFromEnd stacks before the back end, where
        /// GetDrawStackFromEndIndex finds it, then re-skips the picked tiles at both cursors.
        /// </summary>
        public IEnumerable<Tile> DrawStackFromEnd(int stacksFromEnd, bool isShown)
        {
            // Either returned position can be -1 or equal the other. The filter below drops
            // out-of-range values and duplicates, so one or two tiles come back.
            var (first, second) = GetDrawStackFromEndIndex(stacksFromEnd, 2, _tiles.Count, _headIndex, _endIndex,
                i => _pickedIndices.Contains(i));
            var tiles = new[] { first, second }.Where(i => i >= 0 && i < _tiles.Count).Distinct()
                .Select(PickSingleTile).ToArray();
            if (isShown)
            {
                SetTileCodeByQueue(tiles);
            }

            // Both cursors are re-skipped with no offset, since the picked stack may border either
            // end.
            MoveEndIndex(0);
            MoveHeadIndex(0);
            return tiles;
        }

        public Tile FindBirdTile(int tileCode)
        {
            // While the cursors have not crossed, the bird is the head tile, relabelled with
            // tileCode. Once they cross, it searches the drawn part below the head for a tile
            // already showing that code and returns it without recording a pick.
            if (_endIndex - _headIndex + 1 > 0)
            {
                var tile = PickSingleTile(_headIndex);
                tile.Code = tileCode;
                MoveHeadIndex(1);
                return tile;
            }
            else
            {
                for (int i = Mathf.Min(_headIndex, _tiles.Count) - 1; i > -1; i--)
                {
                    if (_tiles[i].Code == tileCode)
                    {
                        return _tiles[i];
                    }
                }
            }

            // Reached only when the backward search finds nothing.
            App.uniReport.ReportStatisticsEvent("麻将", "扎鸟错误", "未找到鸟牌",
                string.Format("head:{0},end:{1}", _headIndex, _endIndex));

            return null;
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller affect later draws.
        /// </summary>
        public List<Tile> GetTiles()
        {
            return _tiles;
        }

        public int HeadIndex => _headIndex;
        public int EndIndex => _endIndex;
        /// <summary>
        /// Steps back one position when the even position of the back stack (_endIndex rounded down
        /// to even) is already picked. Example: end 9 with 8 picked gives 8; end 9 with 8 free
        /// gives 9.
        /// </summary>
        public int TrustedEndIndex => _pickedIndices.Contains(_endIndex - _endIndex % 2) ? _endIndex - 1 : _endIndex;

        /// <summary>
        /// Locates a free stack near the back for DrawStackFromEnd. Even positions are tops and
        /// position + 1 is the bottom beneath; a step of two moves one stack toward the head or the
        /// tail. The search starts stacksFromEnd stacks in from endIndex rounded down to even: end
        /// 17 with stacksFromEnd 2 gives 16 - 2 = 14, and when both 14 and 15 are free the result
        /// is (14, 15).
        /// </summary>
        public static (int, int) GetDrawStackFromEndIndex(int stacksFromEnd, int stackVol, int tileCount,
            int headIndex, int endIndex, Func<int, bool> invalids)
        {
            //是不是上层牌
            bool IsTop(int i) => (i % 2) == 0;
            bool IsHead(int i) => i == headIndex;
            bool Exists(int i) => !invalids(i);
            int Down(int i) => i + 1;
            int Head(int i) => i - 2;
            int Tail(int i) => i + 2;
            int LastInd() => endIndex - (endIndex % 2);

            //从f开始，深度遍历，找i（-1为头方向，1为尾方向）
            int FindNextValidTOB(int f, int i)
            {
                var b = -1;
                for (; f < tileCount && f >= 0; f += i)
                {
                    if (Exists(f))
                    {
                        if (IsTop(f))
                        {
                            return f;
                        }
                        else if (b == -1)
                        {
                            b = f; //记录次优选择
                        }
                    }
                }

                return b;
            }

            var ii = LastInd() - (stacksFromEnd - 1) * stackVol;
            var io = ii;
            var oo = Down(ii);
            // Bottom taken: look toward the head for a free top and pair it with its bottom.
            // Failing that, look toward the tail. If the head side found nothing at all, scan
            // onward from just after the tail result.
            if (!Exists(oo))
            {
                io = FindNextValidTOB(Head(oo), -1);
                // IsTop(-1) is false because -1 % 2 is -1 in C#, so a failed search falls through
                // to the tail side.
                if (IsTop(io)) //上牌存在
                {
                    oo = Down(io);
                }
                else
                {
                    oo = FindNextValidTOB(Tail(ii), 1);
                    if (IsTop(oo)) //下牌存在
                    {
                        io = Down(oo);
                    }
                    else if (io == -1)
                    {
                        io = FindNextValidTOB(Down(oo), 1);
                    }
                }
            }
            else if (!Exists(io))
            {
                // Top taken, bottom free: the bottom becomes the start. Unless that bottom is the
                // head position, look toward the head for a free top to pair with its own bottom;
                // at the head, look toward the tail instead.
                io = Down(ii);
                if (!IsHead(io))
                {
                    oo = FindNextValidTOB(io - 1, -1);
                    if (IsTop(oo))
                    {
                        io = Down(oo);
                    }
                }
                else
                {
                    oo = FindNextValidTOB(Tail(ii), 1);
                    if (IsTop(oo))
                    {
                        io = Down(oo);
                    }
                }
            }

            // When both tiles of the starting stack are free, neither branch runs and (top,
            // bottom) is returned unchanged.
            return (io, oo);
        }

        /// <summary>
        /// Only queues the codes; later shown draws consume them.
        /// </summary>
        public void QueueTileCodes(params int[] tileCodes)
        {
            foreach (var tileCode in tileCodes)
            {
                _tileCodesQ.Enqueue(tileCode);
            }
        }

        /// <summary>
        /// Returns false on an empty queue and leaves the tile's code unchanged.
        /// </summary>
        private bool SetTileCodeByQueue(Tile tile)
        {
            if (_tileCodesQ.Count > 0)
            {
                tile.Code = _tileCodesQ.Dequeue();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stops at the first tile the empty queue cannot label, so a group is labelled from its
        /// front and the rest keep their codes.
        /// </summary>
        private void SetTileCodeByQueue(IEnumerable<Tile> tiles)
        {
            foreach (var tile in tiles)
            {
                if (!SetTileCodeByQueue(tile))
                {
                    break; //整块地设置
                }
            }
        }

        public void AddDiscardedTile(Tile tile)
        {
            _discardedTiles.Add(tile);
        }

        public void RemoveDiscardedTile(Tile tile)
        {
            // Discards.RemoveTile is called only for tiles this list actually held.
            if (_discardedTiles.Remove(tile))
            {
                Discards.RemoveTile(tile);
            }
        }

        public Tile GetRecentDiscardedTile(int indexFromLast)
        {
            // indexFromLast 0 is the latest discard and 1 the one before; values past either end
            // return null.
            int index = _discardedTiles.Count - 1 - indexFromLast;
            if (index < 0 || index >= _discardedTiles.Count)
            {
                return null;
            }

            return _discardedTiles[index];
        }

        public Tile GetRecentDiscardedTile(int winTileCode, IEnumerable<Tile> excludedTiles)
        {
            // Latest discard with the given code that is not in excludedTiles, or null if there is
            // none.
            return _discardedTiles.LastOrDefault(t => t.Code == winTileCode && !excludedTiles.Contains(t));
        }

        public int GetIndexInTileMgr(Tile tile)
        {
            return _tiles.IndexOf(tile);
        }

        public Tile InstantiateDebugTile(Transform parent)
        {
            var tile = InstantiateTile();
            // Passing false keeps the tile's local pose relative to the new parent.
            tile.transform.SetParent(parent, false);
            return tile;
        }
    }
}
