/*
 * Announces low hand counts. On each CardCountModel update it compares every seat's count with the
 * copy kept from the previous update. When a seat's count has changed and is now 1, 2 or 3, it
 * plays that seat's count voice and passes a bubble text to model.onUpdateBubble. The clone stored
 * at the end means an unchanged count is never announced twice.
 */
using Components;
using DDZ.View;
using GameBase;
using JetBrains.Annotations;
using static PrettyLog;
using UnityEngine;
using UnityEngine.UI;

namespace DDZ.Model.View
{
    [Provider("DDZ", "score view", "red", "white")]
    public class CardCountView : ModelingViewInTime<CardCountModel>
    {
        private CardCountModel cache;
        #region ClickMe

        [TestModel("剩余手牌模型")]
        public CardCountModel AskModel;

        #endregion
        protected override void UpdateModel([NotNull] CardCountModel model, ref float timeTaken)
        {
            for (int i = 0; i < model.cardCount.Length; i++)
            {
                var cardCount = model.cardCount[i];
                // On the first update cache is null, so any seat already at 1 to 3 is announced.
                // After that only a change counts, so a count going from 2 to 2 stays silent.
                if (cache == null || cardCount != cache.cardCount[i])
                {
                    if (cardCount >= 1 && cardCount <= 3)
                    {
                        var text = $"剩{cardCount}张";
                        DDZAudioSourceMgr.Instance.PlayCardCount((TSeatType)i, model.cardCount[i]);
                        model.onUpdateBubble(i, text);
                    }
                }
            }
            // The clone carries only the counts, which is all the comparison needs.
            cache = model.clone();
        }
    }
}
