/*
 * Shows or hides a share button from isShow and, when shown, routes its click to the model's
 * onClick; a hidden update leaves the earlier listener as it was.
 */
using System;
using Components.Attributes;
using Components.Audio;
using Components.UI;
using UnityEngine;

namespace Components.Share
{
    public class ShareScreenShotBtnView : ModelingViewInTime<ShareScreenShotBtnView.Model>
    {
        [SerializeField] private FlagView _btnShare;
        
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            
            if(!model.isShow)
            {
                return;
            }

            // The handler captures this model, so a later visible update points the click at the
            // new onClick.
            _btnShare.SetSingleListener(() =>
            {
                model.onClick();
            });
        }

        public class Model
        {
            public bool isShow;
            public Action onClick;
        }
    }
}
