/*
 * Plays the chao zhuang effect: it shows the panel, plays the sound and the tile bubble, and
 * counts up each seat's money change. UpdateModel reports through timeTaken how long the effect
 * lasts. That time is the longer of fxTime and the slowest number animation plus numWaitTime.
 * WaitForHideCo waits that long, then plays the panel out and deactivates it.
 */
using Components;
using Components.UIAnimation;
using System.Collections;
using System.Linq;
using UnityEngine;
using NCMJ.Audio;
using Nornerio.Bamboo;
using DG.Tweening;

namespace NCMJ.Model.View
{
    public class ChaoZhuangView : ModelingViewInTime<ChaoZhuangModel>
    {
        [SerializeField]
        UIAnimationInOutPlaylist viewFx;

        [SerializeField]
        Mahjong.UI.TileBubble fx;

        [SerializeField]
        float fxTime = 2.5f;

        [SerializeField]
        float numWaitTime = 0.5f;

        [SerializeField]
        DigitSprite[] numMoneyChanges;

        [SerializeField]
        Color2 positiveColor;
        [SerializeField]
        Color2 negativeColor;

        [TestModel("")]
        public ChaoZhuangModel testModel;

        void Start()
        {
            // The panel starts inactive and is turned on only when a model arrives.
            viewFx.gameObject.SetActive(false);
        }

        protected override void UpdateModel(ChaoZhuangModel model, ref float timeTaken)
        {
            viewFx.gameObject.SetActive(true);
            viewFx.PlayIn();

            // The sound is skipped when no audio manager instance exists.
            if (NCMJAudioSourceManager.Instance != null)
            {
                NCMJAudioSourceManager.Instance.PlayChaoZhuangSfx();
            }

            fx.Play(new[] { model.tileCode }, null, null);

            // Starting at MinValue means that with no seats the number term never wins, and
            // timeTaken comes out as fxTime.
            var maxAnimationTime = float.MinValue;
            // Each seat in moneyChanges animates the number display at the same index, so
            // numMoneyChanges needs at least as many entries.
            for (int seat = 0; seat < model.moneyChanges.Length; seat++)
            {
                int moneyChange = model.moneyChanges[seat];
                // Only changes above zero use the positive colour; zero and losses both use
                // negativeColor.
                Color2 color = moneyChange > 0 ? positiveColor : negativeColor;

                float itemAnimTime = UIUtility.PlayNumberAnimationByTicks(numMoneyChanges[seat], moneyChange, color, null, 0.01f, 2f).duration;

                if (itemAnimTime > maxAnimationTime)
                    maxAnimationTime = itemAnimTime;
            }

            // For example, a longest number animation of 1.8 seconds gives 2.3, so fxTime 2.5 is
            // used; 2.2 seconds gives 2.7.
            timeTaken = Mathf.Max(fxTime, maxAnimationTime + numWaitTime);

            StartCoroutine(WaitForHideCo(timeTaken));
        }

        IEnumerator WaitForHideCo(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            viewFx.PlayOut().tween.OnComplete(() =>
            {
                // The object is deactivated only after the out-animation has finished, so the
                // animation is not cut off.
                viewFx.gameObject.SetActive(false);
            });
        }
    }
}
