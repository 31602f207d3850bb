/*
 * Plays one audio clip and then waits out the model's duration in milliseconds. The model's type
 * and user are not checked, and dispose has nothing to release.
 */
using System.Threading.Tasks;

using UnityEngine;

using ViewComponents.Async;

namespace Components.InteractiveProp.Scripts
{
    public class EffectSimpleShowView : EffectShowBaseView
    {
        [SerializeField]
        private AudioClip audioClip;

        protected override async Task ShowEffect(EffectShowView.Model model)
        {
            App.audioPlayer.PlayOneShot(audioClip);
            await new WaitForSeconds(model.Duration / 1000f);
        }

        public override void Dispose()
        {
        }
    }
}
