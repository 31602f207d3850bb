/*
 * Swaps the countdown prop's visuals only when the stored item's Id differs from the last one
 * applied, then hands the new instance to the countdown view.
 */
using Components.Prop.View;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using Common;
using UniRx;

namespace Components.CountDown
{
    public class CountdownTimerPropStoredView : MonoBehaviour
    {
        [SerializeField] private CountdownView _countdownView;
        [SerializeField] private StoredItemPrefabView _countdownItemPrefabView;

        private string previousCountdownTimerID;
        public void UpdateViews(UserSimpleItemSeed countdownStoredItem)
        {
            // A null item has a null Id, so a first call with null matches the initial null and
            // changes nothing.
            if (countdownStoredItem?.Id != previousCountdownTimerID)
            {
                _countdownItemPrefabView.UpdateModel(countdownStoredItem);
                _countdownView.UpdateCountdownGameObject(_countdownItemPrefabView.GetCurrentInstance());
                previousCountdownTimerID = countdownStoredItem?.Id;
            }
        }
    }
}
