/*
 * Init must run first: it stores the callbacks and sizes and hooks Layout to every scroll change.
 * RefreshData sizes the content for the data and lays out, while Reset shows an empty list. Layout
 * works out the first visible row from the content's offset and activates that many views. It
 * places each one at its cell and passes it to the updater. Views are made on demand by the
 * creator and never destroyed. Views beyond the visible count are only deactivated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    /// <summary>
    /// A grid list in a ScrollRect that keeps at most cacheCount rows of views and moves them to the
    /// rows in sight as the list scrolls, so long lists need few views.
    /// </summary>
    public class TrickScrollList<TView, TModel> where TView : Component
    {
        private ScrollRect _scrollRect;
        private Func<TView> _creator;
        private Action<TView, TModel, int> _updater;
        private Vector2 _cellSize;
        private Action<RectTransform, Vector2> _onContentSize;
        private int _cacheCount;
        private int _constraintCount;
        private readonly List<TView> _views = new List<TView>();
        private IList<TModel> _data = new List<TModel>();

        public void Init(ScrollRect scrollRect, Func<TView> creator, Action<TView, TModel, int> updater, Vector2 cellSize,
            Action<RectTransform, Vector2> onContentSize = null, int cacheCount = 8, int constraintCount = 1)
        {
            _scrollRect = scrollRect;
            _creator = creator;
            _updater = updater;
            _cellSize = cellSize;
            _onContentSize = onContentSize;
            _cacheCount = cacheCount;
            // At least one column, so the row and column arithmetic below never divides by zero.
            _constraintCount = Math.Max(1, constraintCount);
            _scrollRect.onValueChanged.AddListener(_ => Layout());
        }

        public void Reset()
        {
            _data = new List<TModel>();
            Layout();
        }

        /// <summary>
        /// Shows data (null is empty); resetPosition scrolls back to the top.
        /// </summary>
        public void RefreshData(IList<TModel> data, bool resetPosition)
        {
            _data = data ?? new List<TModel>();
            // Ceiling division: 10 items in 3 columns give (10 + 2) / 3 = 4 rows.
            var rows = (_data.Count + _constraintCount - 1) / _constraintCount;
            var size = new Vector2(_cellSize.x * _constraintCount, _cellSize.y * rows);
            var content = _scrollRect.content;
            content.sizeDelta = size;
            _onContentSize?.Invoke(content, size);
            // In a ScrollRect, a vertical normalized position of 1 is the top.
            if (resetPosition) _scrollRect.verticalNormalizedPosition = 1;
            Layout();
        }

        private void Layout()
        {
            var content = _scrollRect.content;
            // The content's y offset grows as the list scrolls down. With a cell height of 100 and
            // an offset of 250, the first row is 2. Overscroll above the top gives a negative
            // offset, which is clamped to row 0, and a zero cell height always starts at row 0.
            var firstRow = _cellSize.y > 0 ? Math.Max(0, (int) (content.anchoredPosition.y / _cellSize.y)) : 0;
            var first = firstRow * _constraintCount;
            // Example: cacheCount 8, 3 columns, 20 items, first 6 gives min(24, 14) = 14 visible
            // views; past the end of the data this becomes 0.
            var count = Math.Min(_cacheCount * _constraintCount, Math.Max(0, _data.Count - first));
            while (_views.Count < count)
            {
                var view = _creator();
                view.transform.SetParent(content, false);
                _views.Add(view);
            }

            for (var i = 0; i < _views.Count; i++)
            {
                var view = _views[i];
                var show = i < count;
                view.gameObject.SetActive(show);
                if (!show) continue;
                // With 3 columns, data index 7 sits in column 1 of row 2, so it is placed at
                // (cellSize.x, -2 * cellSize.y) because rows run downward.
                var index = first + i;
                ((RectTransform) view.transform).anchoredPosition =
                    new Vector2(index % _constraintCount * _cellSize.x, -(index / _constraintCount) * _cellSize.y);
                _updater(view, _data[index], index);
            }
        }
    }
}
