using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    /// <summary>
    /// Vertical grid of cells in a ScrollRect, colCount cells a row and maxRowCount rows in view.
    /// Cells are made from cellPrefab as needed and kept for later models; a cell counts as visible
    /// while its row is within the rows in view.
    /// </summary>
    public class ScrollGrid : MonoBehaviour
    {
        public class Model
        {
            /// <summary>
            /// Keeps the scroll position of the previous model instead of going back to the top.
            /// </summary>
            public bool isUsePreOffset;
            public int dataCount;
            public Action<Transform, int> OnUpdateItem;
            public Action<Transform, int, bool> OnItemVisible;
        }

        [SerializeField] private ScrollRect scrollRect;
        [SerializeField] private RectTransform cellPrefab;
        [SerializeField] private int colCount = 5;
        [SerializeField] private int maxRowCount = 3;

        private readonly List<RectTransform> _cells = new List<RectTransform>();
        private readonly List<bool> _visible = new List<bool>();
        private Model _model;

        public bool LockScroll
        {
            get => !scrollRect.vertical;
            set => scrollRect.vertical = !value;
        }

        public int GetColCount() => colCount;

        public int GetMaxRowCount() => maxRowCount;

        private int RowCount => _model == null ? 0 : (_model.dataCount + colCount - 1) / colCount;

        private void Awake()
        {
            scrollRect.onValueChanged.AddListener(_ => RefreshVisible());
        }

        public void ChangeLayout(int rowCount, int columnCount)
        {
            maxRowCount = rowCount;
            colCount = columnCount;
            if (_model != null) UpdateModel(_model);
        }

        public void UpdateModel(Model model)
        {
            var offset = scrollRect.verticalNormalizedPosition;
            _model = model;
            while (_cells.Count < model.dataCount)
            {
                _cells.Add(Instantiate(cellPrefab, scrollRect.content));
                _visible.Add(false);
            }
            for (var i = 0; i < _cells.Count; i++)
            {
                _cells[i].gameObject.SetActive(i < model.dataCount);
                _visible[i] = false;
                if (i < model.dataCount) model.OnUpdateItem?.Invoke(_cells[i], i);
            }
            scrollRect.verticalNormalizedPosition = model.isUsePreOffset ? offset : 1;
            RefreshVisible();
        }

        /// <summary>
        /// Scrolls so that the row of index is the first row in view, as far as the grid allows.
        /// </summary>
        public void ScrollToIndex(int index)
        {
            var scrollRows = RowCount - maxRowCount;
            scrollRect.verticalNormalizedPosition = scrollRows <= 0 ? 1 : 1 - Mathf.Clamp01((float) (index / colCount) / scrollRows);
            RefreshVisible();
        }

        private void RefreshVisible()
        {
            if (_model == null) return;
            var scrollRows = Mathf.Max(0, RowCount - maxRowCount);
            var firstRow = Mathf.RoundToInt((1 - scrollRect.verticalNormalizedPosition) * scrollRows);
            for (var i = 0; i < _model.dataCount; i++)
            {
                var row = i / colCount;
                var visible = row >= firstRow && row < firstRow + maxRowCount;
                if (visible == _visible[i]) continue;
                _visible[i] = visible;
                _model.OnItemVisible?.Invoke(_cells[i], i, visible);
            }
        }
    }
}
