/*
 * Shows one row of detail cells, rebuilding all cell instances on each call and keeping them so
 * their 3D masks can be collected.
 */
using System.Collections.Generic;
using System.Linq;
using Components.UI;
using UnityEngine;

namespace Components.RankBoard
{
    public class Match3DBoardDetailRow:MonoBehaviour
    {
        [SerializeField] private Transform root;
        [SerializeField] private Match3DBoardDetailCell cellPrefab;
        private List<Match3DBoardDetailCell> _cells = new List<Match3DBoardDetailCell>();
        public void Show(IEnumerable<Match3DBoardDetailCell.Model> cells)
        {
            root.DestroyAllChildren();
            _cells.Clear();
            // A null sequence hides the row; an empty one keeps it visible with no cells.
            gameObject.SetActive(cells!=null);
            if (cells == null)
            {
                return;
            }
            foreach (var cell in cells)
            {
                var c = Instantiate(cellPrefab, root);
                c.Show(cell);
                _cells.Add(c);
            }
        }

        /// <summary>
        /// Evaluated on each enumeration; it takes at most one mask per cell, the first found under
        /// that cell, and skips cells without one.
        /// </summary>
        public IEnumerable<ScrollRect3DMask> ScrollRect3DMasks =>
            (from cell in _cells
                select cell.gameObject.GetComponentInChildren<ScrollRect3DMask>()
                into mask
                where mask != null
                select mask);
    }
}
