/*
 * Plays tagged audio through the shared App.AudioManager whenever an Animator state this behaviour
 * is attached to is entered. The other state callbacks are overridden with empty bodies and do
 * nothing.
 */
using Components.ResourceDatabase;
using UnityEngine;

namespace Components.Audio
{
    public class AnimPlayAudio : StateMachineBehaviour
    {
        //播音乐 还是 音效
        [SerializeField] private bool playMusic;
        //这个动画播放时候 播什么音乐或音效
        [SerializeField] private AudioTag[] tags;
     
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Music goes through PlayLoop, which uses the BGM source by default, and sound effects
            // go through PlayOneShot on the Sound source. Either way the clip loads
            // asynchronously, so playback starts a little after the state is entered.
            if (playMusic)
            {
                App.AudioManager.PlayLoop(tags);
            }
            else
            {
                App.AudioManager.PlayOneShot(tags);
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
           
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
           
        }

        public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
           
        }

        public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
         
        }
    }
}
