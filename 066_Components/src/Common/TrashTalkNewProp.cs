/*
 * Briefly shows the model of a newly gained prop. After a delay it builds the prop's appearance
 * under propRoot, fires the animator trigger and plays a sound. After dotDelaySeconds more it
 * clears the model and runs the caller's callback. Each sequence is tagged with this component, so
 * a new Show kills the one before it. Killing also clears propRoot.
 */
using System;
using Components;
using Components.Prop;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using UnityEngine;

namespace Common
{
    public class TrashTalkNewProp : MonoBehaviour
    {
        [SerializeField]
        private Transform propRoot;

        [SerializeField]
        private PropAndRewardObjectConfig propAndRewardObjectConfig;

        [SerializeField]
        private Animator animator;

        [SerializeField]
        private string trigger = "flash";

        [SerializeField]
        private AudioClip audioClip;

        [SerializeField]
        private float delaySeconds = 5;

        [SerializeField]
        private float dotDelaySeconds = 3;

        [SerializeField]
        private float fastDelaySeconds;

        private string _playingSeedId;

        
        public void Show(Property prop, bool fast = false, Action onAfterShow = null)
        {
            lock (this)
            {
                // A repeated call for the seed already pending is ignored; when the seed id is
                // null, this check never skips.
                if (_playingSeedId != null && prop.propSeed?.seedId == _playingSeedId)
                {
                    return;
                }
                // Killing the earlier sequence runs its OnKill, which removes its model; that
                // sequence's onAfterShow is not called.
                DOTween.Kill(this);
                _playingSeedId = prop.propSeed?.seedId;
                DOTween.Sequence()
                    .AppendInterval(fast ? fastDelaySeconds : delaySeconds)
                    .AppendCallback(() =>
                        {
                            propAndRewardObjectConfig.CreateAppearance(prop.Appearance, propRoot, false);
                            animator.SetTrigger(trigger);
                            App.audioPlayer.PlayOneShot(audioClip);
                        })
                    .AppendInterval(dotDelaySeconds)
                    .AppendCallback(() =>
                        {
                            // Clearing the id here lets the same seed be shown again.
                            _playingSeedId = null;
                            propRoot.DestroyAllChildren();
                            onAfterShow?.Invoke();
                        })
                    .OnKill(() =>
                        {
                            propRoot.DestroyAllChildren();
                        })
                    .SetId(this);
            }
        }
    }
}
