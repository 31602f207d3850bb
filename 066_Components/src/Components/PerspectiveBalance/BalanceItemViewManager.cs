/*
 * Shows a list of balance items by cloning a hidden prefab as its siblings. The cloning goes
 * through a ListView that is given the item count and a factory for new views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Components.UI;

namespace Components.PerspectiveBalance
{
    public class BalanceItemViewManager : MonoBehaviour
    {
        [SerializeField] BalanceItemView balanceItemPrefab;
        ListView<BalanceItemView> balanceItemViews = new ListView<BalanceItemView>();


        public void Show(List<BalanceItem> balanceItems)
        {
            balanceItemPrefab.gameObject.SetActive(false);
            // A null list counts as empty, so the view list is updated to zero items.
            if (balanceItems == null)
            {
                balanceItems = new List<BalanceItem>();
            }
            balanceItemViews.Update((view, index) =>
            {
                view.Show(balanceItems[index]);
            }, balanceItems.Count, () => Instantiate(balanceItemPrefab, balanceItemPrefab.transform.parent, false));
        }
    }
}
