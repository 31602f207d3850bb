/*
 * Decides, row by row, whether the item and the custom price icon of each lazily created showcase
 * cell are shown, based on where the row sits in the viewport. UpdateChildrenInfo hooks the
 * ScrollRect's value change to rerun the check, can jump back to the top, and runs one pass at
 * once. A cell is created only when its row falls inside either visible band, or when it already
 * exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace UI.Extensions
{
    public class ShowcaseScrollRectMask : MonoBehaviour
    {
        [SerializeField] private ScrollRect scrollRect;
        [SerializeField] private float topDelta;
        [SerializeField] private float bottomDelta;
        [SerializeField] private int columnItemCount;
        [SerializeField] private float casePaddingTop = 0.5f;
        [SerializeField] private float casePaddingBottom = 0.3f;
        private float showRowCount;
        
        [SerializeField] private float forceShowRowCount;
        
        private float _cacheScrollValue;

        public void UpdateChildrenInfo(IReadOnlyList<Lazy<Prop.SeedShowcase.ShowcaseSingleView>> views, float rowCount, bool resetScroll)
        {
            showRowCount = rowCount;
            scrollRect.onValueChanged.SetListener(v =>
            {
                // The normalized position is flipped so that 0 is the top and 1 the bottom.
                _cacheScrollValue = 1 - v.y;
                UpdateChildrenVisible(views, _cacheScrollValue);
            });

            if (resetScroll)
            {
                // Vector2.up is the normalized position (0, 1), the top of the list.
                scrollRect.normalizedPosition = Vector2.up;                
            }
            UpdateChildrenVisible(views, 1 - scrollRect.verticalNormalizedPosition);
        }

        private void UpdateChildrenVisible(IReadOnlyList<Lazy<Prop.SeedShowcase.ShowcaseSingleView>> views,
            float scrollPercent)
        {
            // Rows are rounded up: 10 views in 4 columns give 2 + 1 = 3 rows.
            var rowCount = (views.Count / columnItemCount) + ((views.Count % columnItemCount) > 0 ? 1 : 0);
            float frontRowDelta;
            if (forceShowRowCount > 0)
            {
                // This is the number of rows scrolled past the top. With 3 rows, 2 shown and the
                // list half scrolled, it is 0.5, placing rows 0, 1 and 2 at −0.5, 0.5 and 1.5
                // relative to the viewport.
                frontRowDelta = scrollPercent * (rowCount - forceShowRowCount);
            }
            else
            {
                frontRowDelta = scrollPercent * (rowCount - showRowCount);
            }
            for (int row = 0; row < rowCount; row++)
            {
                var innerElementPosition = -frontRowDelta + row;
                var visible = topDelta < innerElementPosition && innerElementPosition < bottomDelta;
                // The icon band tests the row shifted by the case paddings, so at the edges it can
                // differ from the item band.
                var raceVisible = topDelta < innerElementPosition + casePaddingTop 
                                  && innerElementPosition + casePaddingBottom < bottomDelta;
                for (int column = 0; column < columnItemCount; column++)
                {
                    var index = columnItemCount * row + column;
                    // The last row may be partial.
                    if (index >= views.Count)
                    {
                        break;
                    }

                    var lazyView = views[index];
                    // Reading Value creates the cell, so off-screen cells that were never created
                    // stay uncreated.
                    var view = visible || raceVisible || lazyView.IsValueCreated ? lazyView.Value : null;
                    if (view)
                    {
                        view.SetRootItemVisible(visible);
                        view.SetCustomIconVisible(raceVisible);
                    }
                }
            }
        }
    }
}
