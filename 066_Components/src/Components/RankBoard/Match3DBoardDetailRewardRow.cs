/*
 * Shows one titled reward tier with its cells split into pages. The pager reports each page, and
 * this row displays that slice and hands its masks to the scroll container.
 */
using System;
using Components.UI;
using UnityEngine;

namespace Components.RankBoard
{
    public class Match3DBoardDetailRewardRow:MonoBehaviour
    {
        [SerializeField] private FlagView titleText;
        [SerializeField] private Match3DBoardDetailRow detailRow;
        [SerializeField] private Match3DBoardDetailPager pager;
        [SerializeField] private int pageSize;

        public void Show(Match3DBoardDetailCell.Model[] cells,string title,Action<ScrollRect3DMask> addScrollRect3DMask)
        {
            titleText.Show(title, false);
            var capacity = cells.SafeLength();
            pager.Init(new Match3DBoardDetailPager.Model()
            {
                capacity = capacity,pageSize = pageSize,OnPage = (pageFirstIndex, size) =>
                {
                    // Trims the last page: capacity 12, first index 10 and size 5 give a slice of
                    // 2.
                    if (capacity < pageFirstIndex + size)
                    {
                        size = capacity - pageFirstIndex;
                    }
                    // Null cells pass null, which hides the detail row.
                    detailRow.Show(cells == null?null:new ArraySegment< Match3DBoardDetailCell.Model>(cells,pageFirstIndex,size));
                    detailRow.ScrollRect3DMasks?.ForEach(addScrollRect3DMask);
                }
            });
        }
    }
}
