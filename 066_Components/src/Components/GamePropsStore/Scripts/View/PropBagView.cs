/*
 * Shows a prop taken from the bag. It sets the prop's name, builds its 3D model and plays a
 * fade-in. The prop then fades out either when the button is clicked or when the effect time runs
 * out. A DOTween sequence keyed by propBagGO carries the timed fade-out; killing that id on click
 * or on a new update stops an old sequence from firing for the wrong prop. UpdateView's task
 * completes after the same effect time, whether or not the prop was clicked.
 */
using System;
using System.Threading.Tasks;
using Components.Prop;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using ViewComponents.Async;
using Random = UnityEngine.Random;

namespace Components.GamePropsStore.Scripts.View
{
    public class PropBagView : ModelingView<PropBagView.Model>
    {
        [SerializeField] private GameObject propBagGO;
        [SerializeField] private Components.UI.FlagView propName;
        [SerializeField] private Components.UI.FlagView showPropBtn;
        [SerializeField] private Transform prop3dRoot;
        [SerializeField] private PropAndRewardObjectConfig propSeedConfig;
        [SerializeField] private Animator propAnimator;
        [SerializeField] private AudioClip audioFadeIn;
        [SerializeField] private AudioClip audioClick;
        [SerializeField] private int maxPropNameLength = 6;
        
        /// <summary>
        /// The prop model built by the last UpdateView. It is destroyed at the start of the next
        /// one, so only one prop is shown at a time.
        /// </summary>
        private GameObject _prop = null;

        /// <summary>
        /// Animator trigger hashes computed once, then set by FadeIn and FadeOut.
        /// </summary>
        private static readonly int Start = Animator.StringToHash("start");
        private static readonly int End = Animator.StringToHash("end");

        public override async Task UpdateView(Model model)
        {
            if (_prop != null)
            {
                Destroy(_prop);
            }

            var propName = model.property.name;
            if (propName != null)
            {
                // Names longer than maxPropNameLength are cut, so at the default of 6 a
                // 9-character name shows its first 6 characters. A null name leaves the label's
                // previous text in place.
                this.propName.Show(propName.Length > maxPropNameLength ? propName.Substring(0, maxPropNameLength) : propName);
            }

            
            var prop = propSeedConfig.CreateProp(model.property, prop3dRoot);
            _prop = prop.gameObject;

            // A click kills the pending timed sequence, so onComplete is not invoked after onClick
            // for the same prop.
            showPropBtn.SetSingleListener(() =>
            {
                DOTween.Kill(propBagGO);
                App.audioPlayer.PlayOneShot(audioClick);
                FadeOut();
                model.onClick?.Invoke(model.property);
            });

            FadeIn();

            DOTween.Kill(propBagGO);
            // The effect duration is in milliseconds. A missing appearance or a zero duration
            // falls back to 5000, which is 5 seconds.
            var userDefinedEffectTime = model.property.Appearance?.EffectDuration ?? 0;
            if (userDefinedEffectTime == 0)
            {
                userDefinedEffectTime = 5000;
            }
            DOTween.Sequence().SetId(propBagGO).AppendInterval(userDefinedEffectTime / 1000f)
                .AppendCallback(() =>
                {
                    FadeOut();
                    model.onComplete?.Invoke(model.property);
                });
            // Waits the same duration as the sequence, so the task ends around the time the
            // automatic fade-out runs.
            await new WaitForSeconds(userDefinedEffectTime / 1000f);
            
        }

        private void FadeIn()
        {
            propAnimator.SetTrigger(Start);
            App.audioPlayer.PlayOneShot(audioFadeIn);
        }

        private void FadeOut()
        {
            propAnimator.SetTrigger(End);
        }

        [Serializable]
        public class Model
        {
            public Nornerio.CoreData.Prop.Property property;
            public Action<Nornerio.CoreData.Prop.Property> onClick;
            public Action<Nornerio.CoreData.Prop.Property> onComplete;
        }
    }
}
