/*
 * Plays the door-opening transition. Show publishes a Model whose OnPlay opens the door sound;
 * UpdateView runs that callback, fires the animator trigger and then waits.
 */
using System;
using System.Threading.Tasks;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.StoredItem.Extends.Audio;
using ViewComponents.Async;
using UnityEngine;

namespace Components.Friends
{
    public class FriendTransferView : ModelingView<FriendTransferView.Model>
    {
        [SerializeField]
        private Animator doorAnimator;

        private static readonly int OpenDoor = Animator.StringToHash("open-door");

        public struct Model
        {
            public bool PlayTransition;
            public Action OnPlay;
        }

        public override async Task UpdateView(Model model)
        {
            // A model with PlayTransition false does nothing and completes at once.
            if (model.PlayTransition)
            {
                model.OnPlay?.Invoke();
                this.doorAnimator.SetTrigger(OpenDoor);
                // Waits for the length of the animator's current layer-0 state, so awaiting
                // UpdateView lasts that long.
                await new WaitForSeconds(this.doorAnimator.GetCurrentAnimatorStateInfo(0).length);
            }
        }

        public static async Task Show()
        {
            // Show completes when the task returned by Publish completes.
            await App.viewModelPubsub.Publish(new Model
            {
                PlayTransition = true,
                OnPlay = () =>
                {
                    App.openerHub.OpenAsync(new AudioHyperlink
                    {
                        audio = HyperlinkAudio.SoundOpenDoor
                    });
                }
            });
        }
    }
}
