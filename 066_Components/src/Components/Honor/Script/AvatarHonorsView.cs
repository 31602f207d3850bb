/*
 * Fills the first honor slots with the given honors and hides the remaining slots. Three slots and
 * two honors show two and hide one.
 */
using System;
using System.Collections.Generic;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.Events;

namespace Components.Honor.Script
{
    public class AvatarHonorsView : MonoBehaviour
    {
        [SerializeField] private HonorSingleView[] honorViews;
        
        public void UpdateView(IList<UserItem> honorItems, Action<UserItem> onClickHonorView)
        {
            var nShow = Mathf.Min(honorItems.Count, honorViews.Length);
            for (int i = 0; i < nShow; i++)
            {
                var seedItem = honorItems[i];
                // A click handler is attached only when a callback is given. Each closure captures
                // its own loop-local item.
                honorViews[i].Show(seedItem.Seed as UserHonorItemSeed, false, onClickHonorView == null ? null : 
                                                                                    new UnityEngine.Events.UnityAction(() => onClickHonorView(seedItem)));
            }

            for (int i = nShow; i < honorViews.Length; i++)
            {
                honorViews[i].Hide();
            }
        }
    }
}
