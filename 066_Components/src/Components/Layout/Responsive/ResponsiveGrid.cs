/*
 * A GridCard that places its child GridCards on a grid of equal cells. It picks the column and row
 * counts and the cell size from its strategies, then aligns the resulting block inside its padded
 * rect. It then drives each child's anchors, position and size to cover that child's cell range.
 * Layout runs MakeChildrenList, CalculateDimensions, ReAlign and LayoutChildren in that order, and
 * each step relies on the one before. Nested grids are laid out by their parent. In play mode,
 * changes on child cards are queued and placed on the next Update. A main grid publishes its cell
 * size through a static event so that Inherit grids can reuse it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Components.Layout.Responsive
{
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [AddComponentMenu("4A Layout/Responsive Grid", 0)]
    [RequireComponent(typeof(RectTransform))]
    public class ResponsiveGrid : GridCard
    {
        #region paramters

        public Vector2 spacing;

        [SerializeField]
        private bool _isMainGrid = false;

        public bool isMainGrid
        {
            get
            {
                return _isMainGrid;
            }

            set
            {
                if (value)
                {
                    // Setting true takes effect only when no other main grid is found by scanning
                    // the scene. Otherwise the assignment is silently ignored.
                    if (MainGrid == null || MainGrid == this)
                    {
                        _isMainGrid = value;
                    }
                }
                else
                {
                    _isMainGrid = value;
                }
            }
        }

        public DimensionStrategy dimensionStrategy = DimensionStrategy.Flexible;
        public GridDimensions fixedDimensions = new GridDimensions(2, 2);
        public CellSizeStrategy cellSizeStrategy = CellSizeStrategy.Auto;
        public bool stretchCells = false;
        public Vector2 preferredCellSize = new Vector2(128, 128);

        private GridDimensions _dimensions;

        public GridDimensions Dimensions
        {
            get => _dimensions;
            private set
            {
                // A different value goes through SetProperty, which requests layout and so may
                // re-enter Layout while a layout pass is running.
                if (this.SetProperty(ref _dimensions, value, nameof(Dimensions)))
                {
                    if (IsVisible && afterLayout != null)
                    {
                        this.afterLayout(this);
                    }
                }
            }
        }

        public bool showGizmos = true;
        /// <summary>
        /// A grid with zero rows or columns counts as not visible, for example when its content is
        /// narrower than one cell under Flexible.
        /// </summary>
        public bool IsVisible => this.IsActive() && Dimensions.rows > 0 && Dimensions.columns > 0;

        public RectOffset padding = new RectOffset();
        public Alignment alignment = Alignment.MiddleCenter;

        /// <summary>
        /// Static and shared by every grid: the last cell size the main grid computed. It stays
        /// zero until a main grid lays out.
        /// </summary>
        private static Vector2 MainGridCellSize = Vector2.zero;

        public static ResponsiveGrid MainGrid
        {
            get
            {
                // Scans every ResponsiveGrid in the scene on each access, and the first main grid
                // found wins.
                foreach (var grid in FindObjectsOfType<ResponsiveGrid>())
                {
                    if (grid.isMainGrid)
                    {
                        return grid;
                    }
                }

                return null;
            }
        }

        public IEnumerable<GridCard> Cards => _childCards;

        private readonly List<GridCard> _childCards = new List<GridCard>();
        private readonly List<GridCard> _layoutRequests = new List<GridCard>();
        private Rect _actualContentRect;

        public bool suspendLayout { get; set; } = false;
        public Vector2 finalCellSize { get; private set; }
        private RectTransform RectT => (RectTransform)this.transform;
        /// <summary>
        /// The grid's own rect minus padding, measured from the top-left with y pointing down,
        /// which is why the top offset is negative.
        /// </summary>
        private Rect ExpectedContentRect => new Rect(padding.left, -padding.top, RectT.rect.width - padding.horizontal, RectT.rect.height - padding.vertical);
        private DrivenRectTransformTracker _tracker;
        private GridCard[] _workingLayoutRequests;
        bool isProcessingLayoutRequests;

        static ResponsiveGrid()
        {
            // Hooks Unity's reapplyDrivenProperties, so each time a driven RectTransform needs its
            // values restored, its card is queued on the parent grid.
            RectTransform.reapplyDrivenProperties += AddToLayoutRequest;
        }

        public static void AddToLayoutRequest(RectTransform driven)
        {
            var card = driven.GetComponent<GridCard>();
            if (card == null)
            {
                return;
            }
            var parentGrid = card.ParentGrid;
            if (parentGrid == null)
            {
                return;
            }
            // Duplicates are skipped by instance ID, so each card is placed at most once per
            // Update.
            if (parentGrid._layoutRequests.Any(c => c.GetInstanceID() == card.GetInstanceID()))
            {
                return;
            }
            parentGrid._layoutRequests.Add(card);
        }

        #endregion

        protected override void Awake()
        {
            // Every grid listens for main cell size changes, and OnDestroy removes the handler.
            MainGridCellSizeNotifier += OnMainGridCellSizeChanged;

            // In edit mode the grid lays out as soon as it wakes. In play mode that waits for
            // OnEnable, which only applies to top-level grids.
            if (!Application.isPlaying)
            {
                this.Layout();
            }
        }

        protected override void Start()
        {
        }

        protected override void OnDestroy()
        {
            Clear();
            MainGridCellSizeNotifier -= OnMainGridCellSizeChanged;
        }

        /// <summary>
        /// Only Inherit-sized grids other than the main grid relayout, reusing the current child list.
        /// </summary>
        private void OnMainGridCellSizeChanged(Vector2 mainGridCellSize)
        {
            // Only non-main grids using Inherit lay out again, and they keep the current child
            // list.
            if (isMainGrid)
            {
                return;
            }
            if (cellSizeStrategy != CellSizeStrategy.Inherit)
            {
                return;
            }
            Layout(false);
        }

        public void AddCard(GridCard card)
        {
            _childCards.Add(card);
            // Reparenting fires OnTransformChildrenChanged. Its Layout rebuilds the list from the
            // hierarchy when the grid is active.
            card.transform.SetParent(this.transform, false);
        }

        public void AddCard(GridCard card, CellRange range)
        {
            // Range is set while the card has no parent, so its own RequestLayout finds no grid
            // and returns early.
            card.Range = range;
            AddCard(card);
        }

        public bool RemoveCard(GridCard card)
        {
            // Detaches the card to the scene root without destroying it.
            card.transform.SetParent(null);
            return _childCards.Remove(card);
        }

        public void Clear()
        {
            _tracker.Clear();
            // Goes backwards and skips entries already destroyed. Play mode defers destruction
            // with Destroy, while edit mode needs DestroyImmediate.
            for (int i = _childCards.Count - 1; i >= 0; i--)
            {
                var card = _childCards[i];
                if (card == null)
                {
                    continue;
                }
                if (Application.isPlaying)
                {
                    Destroy(card.gameObject);
                }
                else
                {
                    DestroyImmediate(card.gameObject);
                }
            }

            _childCards.Clear();
        }

        /// <summary>
        /// Left empty so a grid's own range change does not invoke afterLayout; the Dimensions
        /// setter invokes it instead.
        /// </summary>
        protected override void AfterRangeChanged()
        {
        }

        #region Layout

        public enum Alignment
        {
            /// <summary>
            /// Each value combines one horizontal and one vertical flag, which ReAlign decodes; for
            /// example, MiddleCenter is 0x10 | 0x02 = 0x12.
            /// </summary>
            TopLeft = (int)(AlignmentFlags.Top | AlignmentFlags.Left),
            TopCenter = (int)(AlignmentFlags.Top | AlignmentFlags.Center),
            TopRight = (int)(AlignmentFlags.Top | AlignmentFlags.Right),
            MiddleLeft = (int)(AlignmentFlags.Middle | AlignmentFlags.Left),
            MiddleCenter = (int)(AlignmentFlags.Middle | AlignmentFlags.Center),
            MiddleRight = (int)(AlignmentFlags.Middle | AlignmentFlags.Right),
            BottomLeft = (int)(AlignmentFlags.Bottom | AlignmentFlags.Left),
            BottomCenter = (int)(AlignmentFlags.Bottom | AlignmentFlags.Center),
            BottomRight = (int)(AlignmentFlags.Bottom | AlignmentFlags.Right)
        }

        public override void RequestLayout(bool forceLayoutParent = false)
        {
            base.RequestLayout(forceLayoutParent);
            // Grids with no parent grid, and every grid in edit mode, also lay themselves out.
            // Nested grids in play mode wait for their parent's PlaceCard.
            if (shouldAutoLayout)
            {
                Layout();
            }
        }

        public void Layout(bool remakeChildrenList = true)
        {
            if (!IsActive())
            {
                return;
            }

            if (suspendLayout)
            {
                return;
            }

            // Rebuilds Unity UI layout on this rect before its size is read below.
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.transform as RectTransform);

            // Passing false keeps the current child list, which is what the main cell size handler
            // does.
            if (remakeChildrenList)
            {
                MakeChildrenList();
            }

            CalculateDimensions();
            ReAlign();
            LayoutChildren();
        }

        private void MakeChildrenList()
        {
            _childCards.Clear();
            foreach (Transform child in this.transform)
            {
                var card = child.GetComponent<GridCard>();
                if (card == null)
                {
                    continue;
                }
                _childCards.Add(card);
            }
            // Releases every driven property; LayoutChildren then adds each card back to the
            // tracker.
            _tracker.Clear();
        }

        private void CalculateDimensions()
        {
            // this needs to be done now to specify grid layout  properties (dimensions, cell size, etc)
            finalCellSize = cellSizeStrategy == CellSizeStrategy.Inherit ? MainGridCellSize : this.preferredCellSize;
            // Later branches override earlier ones. ByScreenSize takes ScreenParams' suggestion,
            // Fixed takes fixedDimensions, and a nested Auto grid under Flexible uses its own
            // range span as its counts.
            if (dimensionStrategy == DimensionStrategy.ByScreenSize)
            {
                this.Dimensions = ScreenParams.SuggestedGridDimensions();
            }
            if (dimensionStrategy == DimensionStrategy.Fixed)
            {
                this.Dimensions = fixedDimensions;
            }
            var rangeDims = cellSizeStrategy == CellSizeStrategy.Auto && dimensionStrategy == DimensionStrategy.Flexible && ParentGrid != null;
            if (rangeDims)
            {
                this.Dimensions = new GridDimensions(Range.width, Range.height);
            }

            // calculate cell size based on column count necessitated by strategy
            if (Dimensions != GridDimensions.flexible && cellSizeStrategy == CellSizeStrategy.Auto)
            {
                // Auto fits the cells to the content rect after subtracting spacing. For example,
                // with 500×300 content, a 2×2 grid and spacing 10, the width is (500-10)/2 = 245
                // and the height is (300-10)/2 = 145. Square cells take the smaller value,
                // 145×145, while stretched cells are 245×145.
                if (!stretchCells)
                {
                    var cellSizeAlongBothAxes = Mathf.Min((ExpectedContentRect.width - (spacing.x * (Dimensions.columns - 1))) / Dimensions.columns, (ExpectedContentRect.height - spacing.y * (Dimensions.rows - 1)) / Dimensions.rows);
                    finalCellSize = new Vector2(cellSizeAlongBothAxes, cellSizeAlongBothAxes);
                }
                else
                {
                    var width = (ExpectedContentRect.width - spacing.x * (Dimensions.columns - 1)) / Dimensions.columns;
                    var height = (ExpectedContentRect.height - spacing.y * (Dimensions.rows - 1)) / Dimensions.rows;
                    finalCellSize = new Vector2(width, height);
                }
            }
            
            // Counts are the number of whole cells that fit. For example, 500 width with 128 cells
            // gives floor(3.9) = 3 columns, and spacing is not counted here.
            if ((dimensionStrategy == DimensionStrategy.Flexible && !rangeDims) || Dimensions == GridDimensions.flexible)
            {
                var columnCount = Mathf.FloorToInt(ExpectedContentRect.width / finalCellSize.x);
                var rowCount = Mathf.FloorToInt(ExpectedContentRect.height / finalCellSize.y);

                Dimensions = new GridDimensions(columnCount, rowCount);
            }



            if (isMainGrid)
            {
                // Listeners are notified only when the main grid's cell size actually changes.
                bool notify = finalCellSize != MainGridCellSize;
                MainGridCellSize = finalCellSize;
                if (notify)
                {
                    if (MainGridCellSizeNotifier != null)
                    {
                        MainGridCellSizeNotifier(finalCellSize);
                    }
                }
            }

            // The block the cells actually fill. It can be smaller than the content rect when
            // cells are square or counts are floored, and ReAlign sets its position.
            _actualContentRect = new Rect(Vector2.zero, new Vector2(finalCellSize.x * Dimensions.columns + spacing.x * (Dimensions.columns - 1), finalCellSize.y * Dimensions.rows + spacing.y * (Dimensions.rows - 1)));
        }

        /// <summary>
        /// Splits the leftover space by the alignment flags: horizontally by 0, 0.5 or 1, and
        /// vertically by 0, -0.5 or -1, negative because y points down. For example, a 480-wide
        /// block in 500-wide content, centred, gets x = left + 20 × 0.5 = left + 10.
        /// </summary>
        private void ReAlign()
        {
            // now realign inner contents if necessary
            float justification = 0f;
            float verticalOffset = 0f;
            var flags = (AlignmentFlags)alignment;

            if ((flags & AlignmentFlags.Left) == AlignmentFlags.Left)
            {
                justification = 0f;
            }
            else if ((flags & AlignmentFlags.Center) == AlignmentFlags.Center)
            {
                justification = 0.5f;
            }
            else if ((flags & AlignmentFlags.Right) == AlignmentFlags.Right)
            {
                justification = 1f;
            }

            if ((flags & AlignmentFlags.Top) == AlignmentFlags.Top)
            {
                verticalOffset = 0f;
            }
            else if ((flags & AlignmentFlags.Middle) == AlignmentFlags.Middle)
            {
                verticalOffset = -0.5f;
            }
            else if ((flags & AlignmentFlags.Bottom) == AlignmentFlags.Bottom)
            {
                verticalOffset = -1f;
            }

            _actualContentRect.x = ExpectedContentRect.x + (ExpectedContentRect.width - _actualContentRect.width) * justification;
            _actualContentRect.y = ExpectedContentRect.y + (ExpectedContentRect.height - _actualContentRect.height) * verticalOffset;
        }

        public CellRect CalculateCellRect(int x, int y, int w, int h)
        {
            // Spacing is counted only between the cells a range spans, and the origin steps right
            // by cell plus spacing for each column and down for each row. For example, with cell
            // 100 and spacing 10, x = 2 and w = 2 give an offset of 220 and a width of 210.
            var spacingSpan = new Vector2(spacing.x * (w - 1), spacing.y * (h - 1));

            var result = new CellRect(_actualContentRect.min, new Vector2(finalCellSize.x * w + spacingSpan.x, finalCellSize.y * h + spacingSpan.y));

            result.x += (finalCellSize.x + spacing.x) * x;
            result.y -= (finalCellSize.y + spacing.y) * y;

            return result;
        }

        private void LayoutChildren()
        {
            for (int i = _childCards.Count - 1; i >= 0; i--)
            {
                var card = _childCards[i];
                PlaceCard(card, true);
            }
        }

        /// <summary>
        /// Turns the card's range into insets from the grid's left and top edges, reduced by the
        /// card's margin. needToTrack is false for queued Update placements, which keep their
        /// existing tracker entries.
        /// </summary>
        private void PlaceCard(GridCard card, bool needToTrack)
        {
            var cellRect = CalculateCellRect(card.Range.startX, card.Range.startY, card.Range.width, card.Range.height);
            var cardRectT = card.transform as RectTransform;
            if (needToTrack)
            {
                _tracker.Add(this, cardRectT, DrivenTransformProperties.AnchoredPosition | DrivenTransformProperties.Anchors | DrivenTransformProperties.SizeDelta);
            }

            // A nested grid is suspended while its rect changes, so its size-change callback
            // cannot lay it out halfway through placement. It is laid out once, after placement.
            if (card is ResponsiveGrid)
            {
                ((ResponsiveGrid)card).suspendLayout = true;
            }

            cardRectT.pivot = Vector2.one * 0.5f;

            cardRectT.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, cellRect.x + card.Margin.left, cellRect.width - card.Margin.horizontal);
            // The cell's y is negative going down, so -cellRect.y is its distance from the top
            // edge.
            cardRectT.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -cellRect.y + card.Margin.top, cellRect.height - card.Margin.vertical);

            cardRectT.localPosition = new Vector3(cardRectT.localPosition.x, cardRectT.localPosition.y, -0.001f);
            if (card is ResponsiveGrid)
            {
                ((ResponsiveGrid)card).suspendLayout = false;
                ((ResponsiveGrid)card).Layout();
            }

        }

        #endregion

        protected override void OnEnable()
        {
            base.OnEnable();
            if (shouldAutoLayout)
            {
                Layout();
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // Drops the driven properties so the children can be edited while the grid is
            // disabled.
            _tracker.Clear();
        }

        protected virtual void Update()
        {
            if (!isProcessingLayoutRequests)
            {
                // Works through a copy of the queue, skipping destroyed cards. Afterwards the
                // whole queue is cleared, including any card added during the loop.
                isProcessingLayoutRequests = true;
                _workingLayoutRequests = _layoutRequests.ToArray();
                foreach (var card in _workingLayoutRequests)
                {
                    if (card.IsDestroyed())
                    {
                        continue;
                    }
                    PlaceCard(card, false);
                }
                _layoutRequests.Clear();
                isProcessingLayoutRequests = false;
            }
        }

        private bool shouldAutoLayout
        {
            get
            {
                // Always true in edit mode. In play mode it is true only for a grid with no parent
                // grid.
                return !Application.isPlaying || this.ParentGrid == null;
            }
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            if (shouldAutoLayout)
            {
                Layout();
            }
        }

        /// <summary>
        /// Any change to the children, such as an add, a removal or a reorder, triggers a full
        /// layout with the list rebuilt, whatever shouldAutoLayout says.
        /// </summary>
        protected virtual void OnTransformChildrenChanged()
        {
            Layout();
        }

        private Color GetNameColor(float alpha)
        {
            // Formats the name's hash as hex and reads its first three digit pairs as the red,
            // green and blue bytes.
            var nameHashCode = this.name.GetHashCode();
            var color = nameHashCode.ToString("X6");
            var rgbColor = new int[3];
            rgbColor[0] = Convert.ToInt32(color.Substring(0, 2), 16);
            rgbColor[1] = Convert.ToInt32(color.Substring(2, 2), 16);
            rgbColor[2] = Convert.ToInt32(color.Substring(4, 2), 16);

            return new Color(rgbColor[0] / 255f, rgbColor[1] / 255f, rgbColor[2] / 255f, alpha);

        }

        #region handle notify

        /// <summary>
        /// Raised by the main grid with its new cell size, and subscribed to by every grid in
        /// Awake.
        /// </summary>
        public static System.Action<Vector2> MainGridCellSizeNotifier;

        #endregion



        [System.Flags]
        private enum AlignmentFlags
        {
            Left = 0x01,
            Center = 0x02,
            Right = 0x04,

            Top = 0x08,
            Middle = 0x10,
            Bottom = 0x20
        }

        /// <summary>
        /// Flexible derives counts from the available space, ByScreenSize asks ScreenParams, and
        /// Fixed uses fixedDimensions.
        /// </summary>
        public enum DimensionStrategy
        {
            Flexible,
            ByScreenSize,
            Fixed,
        }

        /// <summary>
        /// Auto derives the cell size from the counts, Preferred uses preferredCellSize, and
        /// Inherit copies the main grid's cell size.
        /// </summary>
        public enum CellSizeStrategy
        {
            Auto,
            Preferred,
            Inherit
        }
    }
}
