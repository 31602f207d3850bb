/*
 * Marks the dealer seat by tinting its player panel's name background: spNameBackground[0] for
 * non-dealers and [1] for the dealer. With showDealerAnimation, the tint is delayed. The indicator
 * is shown and a sound plays, then a DOTween sequence hides the indicator and applies the tint
 * after ShowDealerEffectDelay seconds. Each update first hides the indicator and kills any pending
 * sequence, so a newer model cancels an unfinished reveal.
 */
using Nornerio.Bamboo.Utils;
using DG.Tweening;
using UnityEngine;

namespace Common.GameModel.Flag.View
{
    public class FlagDDZDealerView : FlagViewHub<FlagDDZDealerView.DDZDealerFlag>
    {
        public const float ShowDealerEffectDelay = 2;

        [System.Serializable]
        public struct DDZDealerFlag
        {
            public int index;
            public bool isDealer;
            public bool showDealerAnimation;
        }

        [SerializeField] Color[] spNameBackground;

        [SerializeField] AudioClip dealerAudioClip;
        public GameObject dealerIndicator;

        protected override void UpdateModel(DDZDealerFlag model, ref float timeTaken)
        {
            dealerIndicator.SetActive(false);
            if (showDealerFlagSeq != null)
            {
                // Kill(false) stops the sequence without running its callback, so a cancelled
                // reveal never applies its tint.
                showDealerFlagSeq.Kill(false);
                showDealerFlagSeq = null;
            }
            // Index -1 only clears the indicator and the pending sequence; no background changes.
            if (model.index == -1)
            {
                return;
            }

            if (!model.isDealer)
            {
                UpdatePlayerViewBackground(model.index, 0);
            }
            else
            {
                if (!model.showDealerAnimation)
                {
                    UpdatePlayerViewBackground(model.index, 1);
                }
                else
                {
                    dealerIndicator.SetActive(true);
                    Components.App.audioPlayer.PlayOneShot(dealerAudioClip, Components.Audio.AudioSourceType.Sound);
                    showDealerFlagSeq = DOTween.Sequence()
                        .AppendInterval(ShowDealerEffectDelay)
                        .AppendCallback(() =>
                        {
                            dealerIndicator.SetActive(false);
                            UpdatePlayerViewBackground(model.index, 1);
                            // Clears the reference once the reveal has finished, leaving nothing
                            // for the next update to kill.
                            showDealerFlagSeq = null;
                        });
                }
            }
        }

        Sequence showDealerFlagSeq;

        void UpdatePlayerViewBackground(int playerIndex, int bgIndex)
        {
            var playerView = Common.GameModel.View.PlayerViewHub.Instance.GetPanel(playerIndex);

            // A seat with no player panel is skipped.
            if (playerView != null)
            {
                playerView.ImgNameBackground.color = spNameBackground.SafeGet(bgIndex);
            }
        }
    }
}
