/*
 * Plays a reward's arrival on a player panel. An optional trail effect is attached, and the reward
 * flies to the anchor while rescaling to match it. When the flight ends the reward is destroyed
 * and the caller's callback runs, while an optional timeline starts after its own delay. Disabling
 * the component rewinds that timeline.
 */
using Components.Attributes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Playables;

namespace Components.UI
{
    public class PlayerPanelReceiveEffect : MonoBehaviour
    {
        [SerializeField]
        private float flyDuration = .5f;

        [SerializeField]
        private float playTimelineDelay = .5f;
        
        [SerializeField]
        [AllowNone]
        private Transform anchor;

        [SerializeField]
        [AllowNone]
        private PlayableDirector director;

        [SerializeField]
        [AllowNone]
        private Transform trailEffPrefab;

        public void Receive(Transform rewardTrans, System.Action onFinishReceive)
        {
            if (trailEffPrefab != null)
            {
                var rewardParticle = Instantiate(trailEffPrefab, rewardTrans);
                rewardParticle.localPosition = trailEffPrefab.localPosition;
                rewardParticle.gameObject.SetActive(true);
            }

            var rewardWorldPos = rewardTrans.position;
            if (anchor != null)
            {
                // The anchor's position goes to screen space through its own canvas camera and
                // back to world space through the reward's canvas camera. This lines the target up
                // on screen even when the two canvases use different cameras, and the reward keeps
                // its own z.
                var targetScreenPos = anchor.GetRootCanvas().worldCamera
                    .WorldToScreenPoint(anchor.position);
                rewardWorldPos = rewardTrans.GetRootCanvas().worldCamera
                    .ScreenToWorldPoint(targetScreenPos);
            }
            rewardWorldPos.z = rewardTrans.position.z;
            rewardTrans.DOMove(rewardWorldPos, flyDuration)
                .OnComplete(() =>
                {
                    Destroy(rewardTrans.gameObject);
                    onFinishReceive?.Invoke();
                });

            if (anchor != null)
            {
                var parentScale = rewardTrans.lossyScale;
                var targetScale = anchor.lossyScale;
                // Dividing the anchor's world scale by the reward's gives the local scale to tween
                // to. For example, a reward world scale of 2 and an anchor scale of 0.5 give 0.25.
                var finalScale = new Vector3(targetScale.x / parentScale.x, targetScale.y / parentScale.y, targetScale.z / parentScale.z);
                rewardTrans.DOScale(finalScale, flyDuration);
            }

            // The timeline delay starts at the same time as the flight and doesn't wait for it.
            DOTween.Sequence()
                .AppendInterval(playTimelineDelay)
                .AppendCallback(() =>
                {
                    if (director != null)
                    {
                        director.Play();
                    }
                });
        }

        private void OnDisable()
        {
            if (director == null)
            {
                return;
            }

            // Setting time to 0 and then evaluating applies the first frame, so the visuals return
            // to the timeline's start before the next play.
            director.time = 0;
            director.Stop();
            director.Evaluate();
        }
    }
}
