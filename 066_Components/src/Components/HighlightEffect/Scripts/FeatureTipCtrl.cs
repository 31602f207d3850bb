/*
 * Listens for a successful login, then broadcasts a FeatureTip model with IsShow and ApplyToAllId
 * set, so every listening FeatureTip shows if its own limits allow. The subscription goes to the
 * base SubCtrler through the returned disposables.
 */
using System;
using System.Collections.Generic;
using Components.Topic;
using Nornerio.Bamboo.PubSub;

namespace Components.HighlightEffect.Scripts
{
    public class FeatureTipCtrl : SubCtrler
    {
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<LoginSuccessTopic>(OnLoginSuccess);
        }

        private void OnLoginSuccess(LoginSuccessTopic obj)
        {
            ShowFeatureTips();
        }

        public void ShowFeatureTips()
        {
            App.viewModelPubsub.Publish(new FeatureTip.Model()
            {
                IsShow = true, 
                ApplyToAllId = true
            });
        }
    }
}
