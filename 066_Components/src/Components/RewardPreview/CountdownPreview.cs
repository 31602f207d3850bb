/*
 * Previews a reward on a table together with a running countdown: the table and countdown timer
 * items are shown, then the child countdown object creates its materials and starts counting.
 */
using Components.CountDown;
using Components.Prop.View;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using UnityEngine;

namespace Components.RewardPreview
{
    public class CountdownPreview : PreviewBuilder
    {
        public PropStoredView propStoredView;
        private CountDownObject countdownObject;

        public override void UpdateReward(PropertyReward reward, PropertyReward[] allRewards)
        {
            // Keeps only table items and countdown timers from the reward set.
            var list = GetPreviewItems(reward, allRewards, CountDownPreviewFilter);
            propStoredView.UpdateViews(list.ToArray());
            // Looked up again on every update, so it follows whatever countdown child exists at
            // that moment.
            countdownObject = GetComponentInChildren<CountDownObject>();
            // These materials are released in OnDestroy.
            countdownObject.InstantiateMaterials();
            countdownObject.Countdown(GameBase.TSeatType.stBottom, 30, GameBase.TSeatType.stBottom, -1f);
            countdownObject.IsPeace = true;
        }

        private void OnDestroy()
        {
            // countdownObject is set only by UpdateReward, so this expects at least one update
            // before destruction.
            countdownObject.DestoryMaterials();
        }

        /// <summary>
        /// Filter passed to GetPreviewItems: true for table items or the countdown timer type.
        /// </summary>
        private bool CountDownPreviewFilter(IUserItemSeed s)
            => ExtendStoredItemType.IsTableItem(s.Type) || s.Type == StoredItemType.countdownTimer;
    }
}
