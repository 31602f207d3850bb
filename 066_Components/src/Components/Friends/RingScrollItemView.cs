/*
 * Base for items placed by RingScrollView: it holds the slot index and click callback given by
 * Init, plus empty virtual hooks for subclasses.
 */
using System;

using UnityEngine;

namespace Components.Friends
{
    public class RingScrollItemView : MonoBehaviour
    {
        public Action<int> ClickAction;
        public int SortIndex;

        /// <summary>
        /// RingScrollView passes the view slot index here, and its callback moves the ring to that
        /// slot.
        /// </summary>
        public virtual void Init(int sortIndex,Action<int> clickAction)
        {
            this.ClickAction = clickAction;
            this.SortIndex = sortIndex;
        }

        public virtual void UpdateView(object data, RingScrollView.Config config)
        {
        }

        public virtual void OnFocus()
        {
        }

        public virtual void Destroy()
        {
            
        }
    }
}
