/*
 * Plays the desktop effect for the base cards and passes an optional card action on to
 * CardManager. It uses the first action effect of playersEffect, and playFxAudio decides whether
 * the give-up background music starts together with the effect. The time reported is that effect's
 * timeAll, even when the effect object is absent.
 */
using Components;
using Components.Card;
using UnityEngine;
using DG.Tweening;

namespace SDH.View
{
    /// <summary>
    /// 处理底牌特效
    /// </summary>
    public class BasePaiView : ModelingViewInTime<BasePaiModel>
    {
        [SerializeField]
        private PDK.PlayerOutCardEffects playersEffect;
        [SerializeField]
        private bool playFxAudio;   //播放音效
        private CardManager cardMgr => CardManager.Instance;

        protected override void UpdateModel(BasePaiModel model, ref float timeTaken)
        {
            timeTaken = RunNew(model);
        }

        private float RunNew(BasePaiModel model)
        {
            var effect = playersEffect.actionEffects[0];
            System.Action onStart = null;
            if (playFxAudio)
            {
                onStart = SDHAudioSourceMgr.Instance.PlayGiveUpBgm;
            }
            PlayEffectItem(effect.onDestopEffect, onStart);

            if (model.cardActon != null)
            {
                cardMgr.UpdateModel(model.cardActon);
            }

            return effect.timeAll;
        }

        private void PlayEffectItem(PDK.EffectItem effectItem, System.Action onStart)
        {
            // With no effect object nothing is shown, but RunNew still applies the card action and
            // reports timeAll.
            if (effectItem.eff == null) return;

            // Any earlier sequence tagged with this view is killed, and the object is hidden,
            // before the new sequence starts. The new sequence is tagged with SetId(this), so a
            // quick repeat restarts the effect instead of stacking on top of it.
            DG.Tweening.DOTween.Kill(this);
            effectItem.eff.SetActive(false);

            DG.Tweening.TweenSettingsExtensions.SetId(
                DG.Tweening.DOTween.Sequence()
                    .AppendInterval(effectItem.delay)
                    .AppendCallback(() =>
                    {
                        effectItem.eff.SetActive(true);
                        onStart?.Invoke();
                    })
                    .AppendInterval(effectItem.duration)
                    .AppendCallback(() => effectItem.eff.SetActive(false)),
                this);
        }
    }
}
