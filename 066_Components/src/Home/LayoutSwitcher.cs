/*
 * Cycles a set of column width presets, applying each to the header row and to the "Grid" child of
 * every content row so the columns stay aligned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Home
{
    public class LayoutSwitcher : TestBehaviour
    {
        [SerializeField]
        private HorizontalLayoutGroup _headerView;
        [SerializeField]
        private Transform _contentRoot;
        
        /// <summary>
        /// Each row is a preset of flexibleWidth values, one per column; in the last one the fifth
        /// column weighs 10 of a total 18, so it takes most of the spare width.
        /// </summary>
        private int[][] _layouts = new [] {
            new[] { 2, 2, 2, 2, 1, 1, 1, 1, 1 },
            new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 },
            new[] { 1, 1, 1, 1, 1, 2, 2, 2, 2 },
            new[] { 1, 1, 1, 1, 10, 1, 1, 1, 1 }
        };
        
        private int _layoutIndex = 0;

        public void SwitchLayout()
        {
            // Wraps past the last preset back to 0; since the index starts at 0, the first call
            // applies the second preset.
            _layoutIndex = (_layoutIndex + 1) % _layouts.Length;

            var layout = _layouts[_layoutIndex];

            UpdateLayout(_headerView, layout);

            foreach (Transform child in _contentRoot)
            {
                var grid = child.Find("Grid");
                // Rows whose Grid has no HorizontalLayoutGroup are skipped.
                if (grid.TryGetComponent<HorizontalLayoutGroup>(out var group))
                {
                    UpdateLayout(group, layout);
                }
            }
        }

        private static void UpdateLayout(HorizontalLayoutGroup group, int[] layout)
        {
            // Only as many children as both the preset and the group have are set; extra children
            // keep their current width.
            for (int i = 0; i < Mathf.Min(layout.Length, group.transform.childCount); i++)
            {
                group.transform.GetChild(i).gameObject.GetComponent<LayoutElement>().flexibleWidth = layout[i];
            }
        }
    }
}
