/*
 * Drives the home avatar's animations from published view models. A model for the matching avatar
 * type triggers a one-off gesture or animation mix, after which an idle loop of configured mixes
 * resumes unless the model asks it to stay stopped. Nothing plays until the avatar player reports
 * its spawn as complete, and that flag also lets OnEnable restart the idle loop. Every one-off
 * action first stops all running coroutines, so a new action cuts off both the idle loop and any
 * earlier action.
 */
using System;
using System.Collections;
using Components;
using Components.Avatar;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using UnityEngine.Events;

namespace Home3D
{
    public class Home3DAvatarShowView : ModelingViewInTime<Home3DAvatarShowView.Model>
    {
        [Serializable]
        public class Model
        {
            /// <summary>
            /// This must equal the serialized avatarType, or UpdateModel ignores the model. Both
            /// PushView helpers leave it at its default, Self.
            /// </summary>
            public ThemeAvatarTouchUIView.AvatarType avatarType;
            /// <summary>
            /// If showType is anything other than None it wins, and AvatarAnimMix is used only when
            /// showType is None.
            /// </summary>
            public ShowType showType;
            public AvatarAnimMix AvatarAnimMix;
            /// <summary>
            /// When true, the idle loop is not resumed after a one-off action. The value is read
            /// from the last accepted model once that action finishes.
            /// </summary>
            public bool stopPlaySettedAnimations;
        }

        public enum ShowType : int
        {
            None = 0,
            greeting = 1,
            Victory = 2,
            Defeat = 3,
            UseProp = 4,
        }

        [SerializeField] private AvatarPlayer _AvatarPlayer;

        [SerializeField] private ThemeAvatarTouchUIView.AvatarType avatarType;

        [SerializeField] private AvatarAnimMixConfig[] loopAvatarAnimMixConfigs;
        /// <summary>
        /// Seconds to wait after each idle mix before the next one starts. The loop wraps around
        /// without end.
        /// </summary>
        [SerializeField] private float loopInterval = 20;

        private Model _model;
        private bool m_IsSpawnComplete;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (model.avatarType != avatarType)
                return;

            // The model is stored before playing so that PlayActionCor reads this model's
            // stopPlaySettedAnimations flag when the action completes.
            _model = model;
            
            if (model.showType != ShowType.None)
            {
                switch (model.showType)
                {
                    case ShowType.greeting:
                        PlayAction(AvatarGesture.GreetToMale);
                        break;
                    case ShowType.Victory:
                        PlayAction(AvatarGesture.Victory);
                        break;
                    case ShowType.Defeat:
                        PlayAction(AvatarGesture.Defeat);
                        break;
                    case ShowType.UseProp:
                        PlayAction(AvatarAnimMix.Make(AvatarGesture.FriendUse,default,default,"FriendUse"));
                        break;
                    // Any ShowType value outside the listed cases, such as an int cast to
                    // ShowType, throws here.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else if (model.AvatarAnimMix != null)
            {
                PlayAction(model.AvatarAnimMix);
            }
        }

        /// <summary>
        /// The published model keeps the default avatarType, Self, so only a view serialized as
        /// Self reacts to it.
        /// </summary>
        public static void PushView(AvatarAnimMix avatarAnimMix)
        {
            App.viewModelPubsub.Publish(new Model()
            {
                AvatarAnimMix = avatarAnimMix
            });
        }
        public static void PushView(ShowType type)
        {
            App.viewModelPubsub.Publish(new Model()
            {
                showType = type
            });
        }

        private void Awake()
        {
            // The listener is hooked in Awake so the spawn-complete event is caught before the
            // flag is needed.
            _AvatarPlayer.OnSpawnComplete.AddListener(OnSpawnComplete);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _AvatarPlayer.OnSpawnComplete.RemoveListener(OnSpawnComplete);
        }

        private void OnSpawnComplete(AvatarPlayer avatarPlayer, GameObject characterObj, AvatarCharacter genderType)
        {
            m_IsSpawnComplete = true;
            StartCoroutine(PlaySettedAnimations());
            // The handler detaches itself, so the idle loop starts from here only on the first
            // spawn completion.
            _AvatarPlayer.OnSpawnComplete.RemoveListener(OnSpawnComplete);
        }

        private void OnEnable()
        {
            // Unity stops a behaviour's coroutines when its object is deactivated, so the idle
            // loop is restarted on re-enable once the avatar exists.
            if (m_IsSpawnComplete)
            {
                StartCoroutine(PlaySettedAnimations());
            }
        }

        private IEnumerator PlaySettedAnimations()
        {
            // With no configs, the coroutine ends at once and no idle loop runs.
            if (loopAvatarAnimMixConfigs.SafeLength() <= 0)
                yield break;

            while (true)
            {
                foreach (AvatarAnimMixConfig c in loopAvatarAnimMixConfigs)
                {
                    // Each mix plays to completion, then loopInterval seconds pass. With two
                    // configs A and B and an interval of 20, the order is A, 20 s, B, 20 s, A and
                    // so on.
                    yield return _AvatarPlayer.anim.Play(AvatarAnimMixExtension.Build(c), true).WaitForCompletion();
                    yield return new WaitForSeconds(loopInterval);
                }
            }
        }

        private void PlayAction(AvatarGesture gesture)
        {
            // Actions that arrive before the spawn completes are dropped, not queued.
            if (m_IsSpawnComplete)
            {
                StopAllCoroutines();
                StartCoroutine(PlayActionCor(gesture));
            }
        }
        
        private void PlayAction(AvatarAnimMix anim)
        {
            if (m_IsSpawnComplete)
            {
                StopAllCoroutines();
                StartCoroutine(PlayActionCor(anim));
            }
        }

        private IEnumerator PlayActionCor(AvatarGesture gesture)
        {
            yield return _AvatarPlayer.anim.Play(AvatarAnimMix.Make(gesture), true).WaitForCompletion();
            // The idle loop resumes unless the stored model asked it to stay stopped, and it
            // always resumes if no model has been stored.
            if (_model != null && _model.stopPlaySettedAnimations)
                yield break;
            StartCoroutine(PlaySettedAnimations());
        }

        private IEnumerator PlayActionCor(AvatarAnimMix anim)
        {
            yield return _AvatarPlayer.anim.Play(anim, true).WaitForCompletion();
            if (_model != null && _model.stopPlaySettedAnimations)
                yield break;
            StartCoroutine(PlaySettedAnimations());
        }

    }
}
