/*
 * Lays out the four tile walls around the table and builds their tiles through TileManager. The
 * total tile count is split into one count for walls 0 and 2 and another for walls 1 and 3. Each
 * wall's half-length, position and yaw follow from those counts, arranged either as a square or as
 * a rectangle with a long-to-short ratio. After walls are built or re-laid out, the gap between
 * opposite walls becomes the discard area bounds. CreateWallsCo runs the four wall builders in
 * parallel from a given wind and finishes once each has called back.
 */
using System.Collections;
using Cheers;
using UnityEngine;

namespace Mahjong
{
    /// <summary>
    /// 1. 墙里有麻将（图像）
    /// 2. 使用 TileManager 管理麻将和座位的数据
    /// </summary>
    public class Walls : MonoBehaviour
    {
        /// <summary>
        /// Multiplies TileManager's tile size everywhere in this class, through TileSize.
        /// </summary>
        [SerializeField] private float tileScale = 1f;
        [SerializeField] private TileWall[] _walls = new TileWall[4];

        public float TileCreateInterval = 0.01f;
        public float TileCreateDuration = 0.02f;

        [Header("长方形牌墙区域设置")]
        public bool UseRectangleWallArea = true;

        /// <summary>
        /// Used only in rectangle mode, where it approximates the tile count of walls 0 and 2
        /// divided by that of walls 1 and 3.
        /// </summary>
        public float LongShortRatio = 1.25f;
        /// <summary>
        /// Extra outward offset per wall: y for wall 0, w for wall 1, x for wall 2 and z for wall
        /// 3.
        /// </summary>
        [SerializeField] private Vector4 sideMargin;


        #region Properties

        /// <summary>
        /// The wind's integer value indexes the wall array.
        /// </summary>
        public TileWall this[WindDirection wind] => _walls[(int) wind];

        #endregion


        #region Public Interfaces

        public void SetLayout(WallsLayout layout)
        {
            tileScale = layout.tileScale;
            sideMargin = layout.sideMargin;

            // Without tiles nothing is rearranged, though the new scale and margins are already
            // stored for the next layout.
            var tiles = TileManager.Instance.GetTiles();

            if (tiles == null || tiles.Count <= 0)
            {
                return;
            }

            // Tiles are rearranged before the walls move, and discard bounds are measured only
            // after positions are final.
            foreach (var wall in _walls)
            {
                wall.ArrangeTiles(TileSize, tileScale);
            }

            SetWallPositions(CalcPrettyTileCountOfWalls(), TileSize);
            TileManager.Instance.Discards.SetBounds(CalculateDiscardBounds());
        }

        /// <summary>
        /// 计算每个墙麻将数，总数 / 8 向上取整后 * 2
        /// e.g: 136 / 8 = 17 -> 18，这样总共会有吃碰杠的空出来
        /// </summary>
        int[] CalcPrettyTileCountOfWalls()
        {
            int fixWallTileCount = 0,
                autoWallTileCount = 0;

            // Counts are rounded up to even numbers, so the four walls may hold a few more slots
            // than the total.
            var totalCount = TileManager.Instance.TotalTileCount;

            if (UseRectangleWallArea)
            {
                // Rectangle example with 136 tiles and ratio 1.25: 136 / 4.5 = 30.2, which rounds
                // to 32 for walls 1 and 3. Then (136 - 64) / 2 = 36 for walls 0 and 2, totalling
                // 136.
                autoWallTileCount = CeilToEvenInt(totalCount / (2.0f * (1 + LongShortRatio)));
                fixWallTileCount = CeilToEvenInt((totalCount - autoWallTileCount * 2) * 0.5f);
            }
            else
            {
                // Square example with 136 tiles: 34 for walls 0 and 2, then (136 - 68) / 2 = 34
                // for walls 1 and 3.
                fixWallTileCount = CeilToEvenInt(totalCount / 4.0f);
                autoWallTileCount = CeilToEvenInt((totalCount - fixWallTileCount * 2) * 0.5f);
            }

            return new[] {fixWallTileCount, autoWallTileCount};
        }

        int CeilToEvenInt(float num)
        {
            // Rounds up to the next even number: 30.2 gives 32, 34 stays 34, and 35 gives 36.
            return Mathf.CeilToInt(num * 0.5f) * 2;
        }

        void SetWallPositions(int[] wallsTileCount, Vector3 tileSize)
        {
            if (UseRectangleWallArea)
            {
                SetRectangleWallPositions(wallsTileCount, tileSize);
            }
            else
            {
                SetSquareWallPositions(wallsTileCount, tileSize);
            }

            // Yaw is fixed per index: 0, -90, 180 and 90 degrees for walls 0 to 3.
            _walls[0].transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            _walls[1].transform.localEulerAngles = new Vector3(0.0f, -90.0f, 0.0f);
            _walls[2].transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
            _walls[3].transform.localEulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
        }

        void SetSquareWallPositions(int[] wallsTileCount, Vector3 tileSize)
        {
            // Both wall kinds use the larger count, so all four walls share one half-width and
            // form a square.
            var halfWallWidth = CalcHalfWallWidth(Mathf.Max(wallsTileCount[0], wallsTileCount[1]), tileSize.x);
            // Half of tileSize.y shifts each wall along its length, and half of tileSize.x pulls
            // it inward before the side margin pushes it out.
            var tileWidthHalf = tileSize.y * 0.5f;

            // 墙位置由外围推入 tile Dimension.X 的一半
            _walls[0].transform.localPosition
                = new Vector3(-halfWallWidth + tileWidthHalf, 0.0f,
                    -(halfWallWidth + sideMargin.y - tileSize.x / 2.0f));

            _walls[1].transform.localPosition = new Vector3(halfWallWidth + sideMargin.w, 0.0f,
                -halfWallWidth + tileWidthHalf + tileSize.x / 2.0f);

            _walls[2].transform.localPosition = new Vector3(halfWallWidth - tileWidthHalf, 0.0f,
                halfWallWidth + sideMargin.x - tileSize.x / 2.0f);

            _walls[3].transform.localPosition = new Vector3(-(halfWallWidth + sideMargin.z), 0.0f,
                halfWallWidth - tileWidthHalf - tileSize.x / 2.0f);
        }

        void SetRectangleWallPositions(int[] wallsTileCount, Vector3 tileSize)
        {
            // Walls 0 and 2 use the first count and walls 1 and 3 the second, so the sides differ
            // by the ratio between those counts.
            var horWallHalfWidth = CalcHalfWallWidth(wallsTileCount[0], tileSize.x);
            var verWallHalfWidth = CalcHalfWallWidth(wallsTileCount[1], tileSize.x);
            var tileWidthHalf = tileSize.y * 0.5f;

            // 墙位置由外围推入 tile Dimension.X 的一半
            _walls[0].transform.localPosition
                = new Vector3(-horWallHalfWidth, 0.0f, -verWallHalfWidth + tileWidthHalf - sideMargin.y);
            _walls[1].transform.localPosition = new Vector3(horWallHalfWidth + tileWidthHalf + sideMargin.w, 0.0f,
                -verWallHalfWidth);
            _walls[2].transform.localPosition =
                new Vector3(horWallHalfWidth, 0.0f, verWallHalfWidth - tileWidthHalf + sideMargin.x);
            _walls[3].transform.localPosition = new Vector3(-horWallHalfWidth - tileWidthHalf - sideMargin.z, 0.0f,
                verWallHalfWidth);
        }

        float CalcHalfWallWidth(int wallTileCount, float tileWidth)
        {
            // Length is half the tile count times the tile width, so 36 tiles of width 1 give a
            // length of 18 and a half-width of 9.
            return wallTileCount * 0.5f * tileWidth * 0.5f;
        }

        /// <summary>
        /// 创建牌墙里的麻将
        /// </summary>
        /// <param name="count">数量</param>
        /// <param name="startDir">开始风位</param>
        /// <param name="isAnim">是否播放动画</param>
        public IEnumerator CreateWallsCo(int count, WindDirection startDir, bool isAnim)
        {
            // Existing tiles are cleared and the total is stored before counts are computed,
            // because CalcPrettyTileCountOfWalls reads TotalTileCount.
            Clear();

            var tileSize = TileSize;
            TileManager.Instance.TotalTileCount = count;

            // 1 按一定规则分配到 4 个方向的墙上
            var wallsTileCount = CalcPrettyTileCountOfWalls();

            // 2. 设置牌墙位置
            SetWallPositions(wallsTileCount, tileSize);

            // 3. 从开始风位依次创建（执行动画）
            var prevWind = (int) startDir;
            var animCounter = 0;

            for (var i = 0; i < 4; i++)
            {
                // Mathf.Repeat wraps the index, so starting at wind 2 builds walls 2, 3, 0 and 1.
                var wind = (int) Mathf.Repeat(prevWind + i, 4);
                var wall = _walls[wind];
                // Even walls take the first count and odd walls the second, capped by the tiles
                // left. With 137 tiles the counts are 38 and 32; starting at wall 0, the walls get
                // 38, 32, 38 and the remaining 29.
                wall.initTileCount = Mathf.Min(wallsTileCount[wind % 2], count);

                // Incremented before each builder starts and decremented in its completion
                // callback, so the wait below ends only after each of the four builders has called
                // back.
                animCounter++;

                StartCoroutine(wall.CreateWallCo(tileSize, tileScale, isAnim,
                    TileCreateInterval, TileCreateDuration, () => { animCounter--; }));

                count -= wall.initTileCount;
            }

            while (animCounter > 0)
            {
                yield return null;
            }

            // Discard bounds are set only after every wall is built, from the final wall
            // positions.
            TileManager.Instance.Discards.SetBounds(CalculateDiscardBounds());
        }



        Vector2 CalculateDiscardBounds()
        {
            var south = this[WindDirection.South];
            var north = this[WindDirection.North];
            var east = this[WindDirection.East];
            var west = this[WindDirection.West];

            // Any unassigned wall yields a zero-sized area.
            if (south == null || north == null || east == null || west == null)
            {
                return Vector2.zero;
            }

            var size = TileSize;
            // The world-space gaps between opposite walls, each minus one tileSize.y: x runs from
            // West to East and z from South to North.
            var h = east.transform.position.x - west.transform.position.x - size.y;
            var v = north.transform.position.z - south.transform.position.z - size.y;

            return new Vector2(h, v);
        }

        Vector3 TileSize => TileManager.Instance.TileSize * tileScale;

        [ContextMenu("Clear")]
        public void Clear()
        {
            foreach (var wall in _walls)
            {
                wall.Clear();
            }
        }

        /// <summary>
        /// Editor helper that rebuilds the walls from the current total, animating only in play
        /// mode.
        /// </summary>
        [ContextMenu("Test Create")]
        public void TestCreate()
        {
            StartCoroutine(CreateWallsCo(TileManager.Instance.TotalTileCount, WindDirection.South,
                Application.isPlaying));
        }

        [ClickMe]
        void TestBuildWalls()
        {
            Clear();
            StartCoroutine(CreateWallsCo(TileManager.Instance.TotalTileCount, WindDirection.South, false));
        }

        /// <summary>
        /// Re-runs the layout steps of SetLayout without rebuilding tiles or checking that any
        /// exist.
        /// </summary>
        [ClickMe]
        void TestReArrangeTiles()
        {
            foreach (var wall in _walls)
            {
                wall.ArrangeTiles(TileSize, tileScale);
            }

            SetWallPositions(CalcPrettyTileCountOfWalls(), TileSize);
            TileManager.Instance.Discards.SetBounds(CalculateDiscardBounds());
        }
        #endregion
    }
}
