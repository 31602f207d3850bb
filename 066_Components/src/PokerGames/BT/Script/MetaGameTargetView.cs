/*
 * Shows either a score flag or a round flag with the model's text, with an optional fly-in
 * animation. UpdateView picks the flag, then either sets the object's active state directly or
 * leaves visibility to ShowAnim's DOTween sequence. That sequence is tagged with this component,
 * so a later run can kill it.
 */
using System;
using System.Threading.Tasks;
using Cheers;
using UnityEngine;
using Common;
using Components;
using Components.UI;
using DG.Tweening;

namespace PokerGames.BT.Script
{
    /// <summary>
    /// 元展示目标FLAG.
    /// </summary>
    public class MetaGameTargetView : ModelingView<MetaGameTargetView.Model>
    {
        /// <summary>
        /// model.
        /// </summary>
        [Serializable]
        public class Model
        {
            public bool isScore;
            public string info;

            public bool show;
            public bool showAnim;
        }

        /// <summary>
        /// 局数FLAG.
        /// </summary>
        [SerializeField]
        private FlagView roundGO;

        /// <summary>
        /// 分数FLAG.
        /// </summary>
        [SerializeField]
        private FlagView scoreGO;

        public override Task UpdateView(Model model)
        {
            // When show is false, the flags keep their last text and only the object's visibility
            // can change.
            if (model.show)
            {
                if (model.isScore)
                {
                    this.scoreGO.Show(model.info);
                    this.roundGO.Show(false);
                }
                else
                {
                    this.scoreGO.Show(false);
                    this.roundGO.Show(model.info);
                }
            }
            // The animated path ignores show and activates the object itself partway through the
            // sequence.
            if (model.showAnim)
            {
                this.ShowAnim();
            }
            else
            {
                this.gameObject.SetActive(model.show);
            }
            return Task.CompletedTask;
        }

        private void ShowAnim()
        {
            // Kills any earlier run first. Its onKill then restores the resting position before
            // the next line captures srcTarget.
            DOTween.Kill(this);
            var sequence = DOTween.Sequence();
            var srcTarget = transform.localPosition;
            // With the default values the sequence lasts 3 s. The flag is hidden at firstPosition
            // for 0.8 s, appears at half scale, moves to secondPosition and then thirdPosition
            // over 0.8 s each, returns home in 0.3 s and grows to full size in 0.3 s.
            sequence.Append(transform
                    .DOScale(Vector3.one * 0, 0f))
                .Append(transform
                    .DOLocalMove(this.firstPosition, 0f))
                .AppendInterval(this.firstInterval)
                .AppendCallback(() =>
                {
                    this.gameObject.SetActive(true);
                })
                .Append(transform
                    .DOScale(Vector3.one * 0.5f, 0f))
                .Append(transform.DOLocalMove(this.secondPosition, this.secondDuration))                
                .Append(transform.DOLocalMove(this.thirdPosition, this.thirdDuration)) 
                .Append(transform.DOLocalMove(srcTarget, this.moveDuration)) 
                .Append(transform.DOScale(Vector3.one, this.scaleDuration))
                .SetId(this);
            // DOTween kills a sequence when it completes as well as on an explicit Kill, so in
            // both cases the flag ends at its resting position and full scale.
            sequence.onKill = () =>
            {
                this.transform.localPosition = srcTarget;
                this.transform.localScale = Vector3.one;
            };
        }

        [SerializeField]
        private Vector3 firstPosition = new Vector3(-0.36f, 0.355f, 0.1f);

        [SerializeField]
        private float firstInterval = 0.8f;

        [SerializeField]
        private Vector3 secondPosition = new Vector3(0f, 0.355f, 0.1f);

        [SerializeField]
        private float secondDuration = 0.8f;

        [SerializeField]
        private Vector3 thirdPosition = new Vector3(0f, 0.355f, 0f);

        [SerializeField]
        private float thirdDuration = 0.8f;

        [SerializeField]
        private float moveDuration = 0.3f;

        [SerializeField]
        private float scaleDuration = 0.3f;
    }
}
