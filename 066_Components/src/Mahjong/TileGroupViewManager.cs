/*
 * Lays out TileGroupViews left to right with gap between them, then shifts them all so the row is
 * centered on the manager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mahjong
{
    /// <summary>
    /// 对一排组进行管理
    /// </summary>
    public class TileGroupViewManager : MonoBehaviour
    {
        [SerializeField] TileGroupView tileGroupViewPrefab;
        [SerializeField] float gap;

        public TileGroupView[] TileGroupViews { get; private set; }

        public void Create(List<int[]> codes)
        {
            // Earlier children are destroyed before the new row is built.
            Clear();
            TileGroupViews = new TileGroupView[codes.Count];
            var top = 0.0f;
            for (var i = 0; i < codes.Count; i++)
            {
                var group = Instantiate(tileGroupViewPrefab, transform);
                TileGroupViews[i] = group;
                group.Create(codes[i]);
                group.transform.localPosition = new Vector3(top + group.Width / 2, 0, 0);
                top += group.Width + gap;
            }

            // 整体居中
            var width = top - gap;
            foreach (var item in TileGroupViews)
            {
                // For example, two groups of width 3 with gap 1 leave top at 8 and width 7, so the
                // centers at 1.5 and 5.5 move to -2 and 2.
                item.transform.localPosition -= new Vector3(width / 2, 0, 0);
            }
        }

        public void Clear()
        {
            // TileGroupViews keeps pointing at the destroyed views until the next Create.
            transform.DestroyAllChildren();
        }
    }
}
