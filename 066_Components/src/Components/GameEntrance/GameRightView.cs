/*
 * Plays a game-rights reveal. UpdateView fills each name slot with the friendly name of the
 * matching game, clearing slots that have no game, and shows the extra marker when there are more
 * games than slots. It then fires the show animation, plays the clip and waits time seconds before
 * the task completes.
 */
using ViewComponents.Async;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common;
using Components.Audio;
using Components.UI;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.GameEntrance {
    public class GameRightView : MonoBehaviour {
        [SerializeField]
        private AudioClip audioClip;

        [SerializeField]
        private float time = 3.5f;

        [SerializeField]
        private FlagView[] vNames;
        [SerializeField]
        private GameObject goOther;
        [SerializeField]
        private Animator animator;
        public async Task UpdateView(IReadOnlyList<GameHyperlink> rights) {
            gameObject.SetActive(true);
            
            for (var i = 0; i < vNames.Length; i++) {
                // Example: with 3 slots and 5 games, the slots show games 0 to 2 and goOther is
                // activated; with 1 game, slots 1 and 2 get null.
                var name = i < rights.Count ? ExtendServerGameType.ToFriendlyName(rights[i]) : null;
                vNames[i].Show(name);
            }

            goOther.SetActive(rights.Count > vNames.Length);
            
            animator.SetTrigger(AnimationTool.AnimatorHash.Show);
            App.audioPlayer.PlayOneShot(audioClip);
            
            // The task completes only after this delay, 3.5 seconds by default.
            await new WaitForSeconds(time);
        }
    }
}
