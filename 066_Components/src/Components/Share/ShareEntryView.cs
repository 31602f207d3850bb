/*
 * Shows or hides a share entry button and its award flag from a model, and binds the button to the
 * model's click action.
 */
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Share
{
    public class ShareEntryView : ModelingViewInTime<ShareEntryViewModel>
    {
        public FlagView award;
        public ButtonView share;

        protected override void UpdateModel(ShareEntryViewModel model, ref float timeTaken)
        {
            // The whole entry is hidden when canShare is false, but the children below are still
            // updated.
            gameObject.SetActive(model.canShare);

            if (award != null)
            {
                award.Show(model.hasAward);
            }
            
            if (share != null)
            {
                // The listener reads model.onClick when the button is clicked, not when it is
                // bound.
                share.SetSingleListener(() => model.onClick());
            }
        }

        [Cheers.ClickMe]
        private void TestShowView()
        {
            UpdateModel(new ShareEntryViewModel(null, true));
        }
    }

    /// <summary>
    /// The constructor always sets hasAward to false. Callers that need the flag set the public
    /// field afterwards.
    /// </summary>
    [GameBase.EventQueueMessage("", "game.ncmj.view")]
    public class ShareEntryViewModel
    {
        public bool canShare;
        public bool hasAward;
        public Action onClick;

        public ShareEntryViewModel(Action onClick, bool canShow = true)
        {
            this.hasAward = false;
            this.onClick = onClick;
            this.canShare = canShow;
        }
    }
}
