/*
 * Shows one entry button for a group of honors, labelled with the honor of highest
 * AppearanceLevel, and keeps it current as honors expire. ShowHonors sets up the button and a
 * looping once-per-second tween tagged with this view. UpdateDynamicViews runs at once and on each
 * tick: it recounts unexpired honors, and when none remain it hides the entry and stops the loop.
 * Clicking opens the full list and reports the shown seed's Id.
 */
using System;
using System.Linq;
using Components.Extend;
using Components.UI;
using Components.UserStoreInfo;
using DG.Tweening;
using Nornerio.Bamboo.Utils;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.Events;

namespace Components.Honor
{
    public class HonorEntryView : MonoBehaviour
    {
        [SerializeField] private FlagView vHonorEntry;
        [SerializeField] private FlagView vHonorCount;

        [SerializeField] private HonorListView honorList;
        [SerializeField] private Script.HonorSingleView singleView;

        public void ShowHonors(Nornerio.CoreData.StoredItem.UserItem[] honors, Vector3 position, Vector2 pivot,Action<string> onClick = null,Action<string,string> btnOnClick = null)
        {
            // Stops the loop from an earlier call before a new one starts.
            DOTween.Kill(this);
            if (honors.IsNullOrEmpty())
            {
                vHonorEntry.Show(false);
                return;
            }

            singleView.Hide();
            // Seeds that are missing or not a UserHonorItemSeed are skipped, as in the other views.
            var seeds = honors.Select(h => h.Seed as UserHonorItemSeed).Where(s => s != null).ToArray();
            // For levels 1, 3, 3 the first seed at level 3 is used. With no honor seeds,
            // FirstOrDefault on the empty array leaves itemSeed null.
            var max = seeds.Select(s => s.AppearanceLevel).DefaultIfEmpty().Max();
            var itemSeed = seeds.FirstOrDefault(h => h.AppearanceLevel == max);
            vHonorEntry.Show(true)
                       .SetSingleListener(() => {
                                              honorList.ShowHonors(honors, position, pivot,btnOnClick);
                                              onClick?.Invoke(itemSeed?.Id);
                                          });

            DOTween.Sequence()
                   .SetId(this)
                   .AppendInterval(1)
                   .AppendCallback(() => {
                                       UpdateDynamicViews(honors);
                                   })
                   .SetLoops(-1);

            singleView.Show(itemSeed);
            UpdateDynamicViews(honors);
        }

        private void UpdateDynamicViews(Nornerio.CoreData.StoredItem.UserItem[] honors)
        {
            var now = App.database.NowMsInPropSvr;
            var cnt = honors.Count(i => i.GetExpireTime() - now > 0);
            if (cnt > 0)
            {
                // The counter appears only for two or more live honors. A single live honor shows
                // just the entry.
                vHonorCount
                   .Show(cnt > 1)
                   .Show(cnt.ToString(), false);
                return;
            }

            vHonorEntry.Show(false);
            DOTween.Kill(this);
        }
    }
}
