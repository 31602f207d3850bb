/*
 * Base component for anything placed on a ResponsiveGrid. It holds a cell range and a margin, and
 * changing either asks the parent grid to lay out again. In edit mode, or when forced, the parent
 * lays out at once. In play mode the card is queued through ResponsiveGrid.AddToLayoutRequest and
 * placed on the grid's next Update. afterLayout is invoked after a range or margin change that
 * SetProperty accepts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Components.Layout.Responsive
{
    [ExecuteInEditMode]
    [AddComponentMenu("4A Layout/Grid Card", 0)]
    public class GridCard : UIBehaviour
    {
        /// <summary>
        /// 当布局变化之后的回调
        /// </summary>
        public Action<GridCard> afterLayout;

        /// <summary>
        /// 在所属的栅格上的范围
        /// </summary>
        public CellRange Range
        {
            get => _range;

            set
            {
                if (this.SetProperty(ref _range, value, nameof(Range)))
                {
                    AfterRangeChanged();
                }
            }
        }

        public RectOffset Margin
        {
            get => _margin;
            set
            {
                if (this.SetProperty(ref _margin, value, nameof(Margin)))
                {
                    AfterRangeChanged();
                }
            }
        }
        
        // serialized

        [SerializeField]
        private CellRange _range = new CellRange(0, 0, 1, 1);

        [SerializeField]
        private RectOffset _margin = new RectOffset();

        /// <summary>
        /// Records which properties have been assigned at least once. Until a property is recorded,
        /// SetProperty accepts any value, even an equal one, so the first assignment of each
        /// property always requests layout.
        /// </summary>
        private readonly Dictionary<string, bool> _propUpdateRecords = new Dictionary<string, bool>();

        public ResponsiveGrid ParentGrid
        {
            get
            {
                if (this.transform.parent == null)
                {
                    return null;
                }
                // Only the direct parent counts. This is null when the card has no parent or the
                // parent has no ResponsiveGrid.
                return this.transform.parent.GetComponent<ResponsiveGrid>();
            }
        }
        
        protected bool SetProperty<T>(ref T currentValue, T newValue, string propId)
        {
            if (_propUpdateRecords.ContainsKey(propId) && _propUpdateRecords[propId])
            {
                // Both values null, or Equals true, means no change: the field is left alone and
                // no layout is requested.
                if (currentValue == null && newValue == null || currentValue != null && currentValue.Equals(newValue))
                {
                    return false;
                }
            }
            _propUpdateRecords[propId] = true;
            currentValue = newValue;
            RequestLayout();
            return true;
        }

        public virtual void RequestLayout(bool forceLayoutParent = false)
        {
            if (!IsActive())
            {
                return;
            }
            var parentGrid = this.ParentGrid;
            if (parentGrid == null)
            {
                return;
            }
            // Edit mode has no Update loop to drain the queue, so the parent lays out at once.
            if (forceLayoutParent || !Application.isPlaying)
            {
                parentGrid.Layout();
                return;
            }
            // The grid's Update places queued cards without adding them to its tracker again.
            ResponsiveGrid.AddToLayoutRequest(this.transform as RectTransform);
        }

        protected virtual void AfterRangeChanged()
        {
            if (afterLayout != null)
            {
                afterLayout(this);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            RequestLayout();
        }
    }
}
