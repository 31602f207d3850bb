/*
 * Shows or hides an early game-over stamp based on one visible flag. When the flag is set, the
 * image and text animation playlists start together in one DOTween sequence, and the reported time
 * is the longer of their two durations. When it is cleared, the stamp and both playlist objects
 * are deactivated.
 */
using DG.Tweening;
using UnityEngine;
using Seq = DG.Tweening.Sequence;
using Components;
using Components.UIAnimation;

namespace SDH.View
{
    [System.Serializable]
    public class AdvanceBalanceModel
    {
        public bool visible = false;
    }
    public class AdvanceBalanceView : ModelingViewInTime<AdvanceBalanceModel>
    {
        [SerializeField]
        GameObject stampGameObject;
        [SerializeField]
        UIAnimationPlaylist earlyGameOverImageAnims;
        [SerializeField]
        UIAnimationPlaylist earlyGameOverTextAnims;

        void Awake()
        {
            // The view starts hidden until a model with visible set to true arrives.
            SetActive(false);
        }

        protected override void UpdateModel(AdvanceBalanceModel model, ref float timeTaken)
        {
            if (!model.visible)
            {
                SetActive(false);
                return;
            }
            SetActive(true);

            // Append then Join puts both tweens at the start of the sequence, so the images and
            // the text play at the same time.
            Seq seq = DOTween.Sequence();

            AnimResult imgesResult = earlyGameOverImageAnims.Play();
            float imagesTime = imgesResult.duration;
            seq.Append(imgesResult.tween);

            AnimResult textResult = earlyGameOverTextAnims.Play();
            float textTime = textResult.duration;
            seq.Join(textResult.tween);

            // For example, images at 1.2s and text at 0.8s give a timeTaken of 1.2s.
            timeTaken = Mathf.Max(imagesTime, textTime);
        }

        void SetActive(bool active)
        {
            stampGameObject.SetActive(active);
            earlyGameOverImageAnims.gameObject.SetActive(active);
            earlyGameOverTextAnims.gameObject.SetActive(active);
        }
    }
}
