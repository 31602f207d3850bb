/*
 * Shows a one-shot clickable prompt for a direct event and waits until it goes away. If autoClick
 * returns true, UpdateView forwards the event model straight to onClick. Otherwise it activates
 * the object, plays the appear sound, binds the click and starts a countdown tween. The returned
 * task finishes once the object is inactive, whether through a click, the countdown ending or the
 * tween being killed.
 */
using System;
using System.Threading.Tasks;
using Components.Audio;
using DG.Tweening;
using JetBrains.Annotations;
using UnityEngine;
using ViewComponents.Async;

namespace Components.ServerEvent.View
{
    public class LazyLoadEventView : ModelingView<LazyLoadEventView.Model>
    {
        public class Model
        {
            public DirectEventViewModel directEventViewModel;
            public Action<DirectEventViewModel> onClick;
            public Func<bool> autoClick;
        }

        [SerializeField] private Components.UI.FlagView clickBody;

        [SerializeField] private AudioClip clickAudioClip;

        [SerializeField] private AudioClip appearAudioClip;

        [SerializeField] private float countDown;

        public override async Task UpdateView(Model model)
        {
            // Killing an earlier countdown runs its OnKill, which hides the object, so an earlier
            // UpdateView still polling also returns.
            DOTween.Kill(this);
            var directEventViewModel = model.directEventViewModel;
            // A null autoClick counts as false, so the prompt is shown.
            if (model.autoClick?.Invoke() == true)
            {
                model.onClick?.Invoke(directEventViewModel);
                return;
            }

            gameObject.SetActive(true);
            App.audioPlayer.PlayOneShot(appearAudioClip, AudioSourceType.Sound);
            clickBody.SetSingleListener(() =>
            {
                model.onClick?.Invoke(directEventViewModel);
                App.audioPlayer.PlayOneShot(clickAudioClip, AudioSourceType.Sound);
                gameObject.SetActive(false);
            });
            
            // The id is this view, so the Kill at the start of the next call can stop it;
            // finishing or being killed both hide the object.
            DOTween.Sequence()
                .AppendInterval(countDown)
                .AppendCallback(()=> gameObject.SetActive(false))
                .OnKill(()=> gameObject.SetActive(false))
                .SetId(this);
            // This polls once per fixed update.
            while (gameObject.activeSelf)
            {
                await new WaitForFixedUpdate().GetAwaiter();
            }
        }
    }
}
