/*
 * Plays prop-related sound effects: it holds three serialized clips and passes each one to the
 * inherited playOneShot, with one public method per sound.
 */
using Common;
using Components;
using GameBase;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Prop
{
    public class PropAudioSourceMgr : AudioSourceMgr<PropAudioSourceMgr>
    {
        [SerializeField] private AudioClip getRewardClip;
        [SerializeField] private AudioClip broadcastClip;
        [SerializeField] AudioClip chaoZhuangClip;
        
        public void PlayGetReward()
        {
            playOneShot(getRewardClip);
        }

        public void PlayBroadcastClip() {
            playOneShot(broadcastClip);
        }

        public void PlayChaoZhuangClip()
        {
            playOneShot(chaoZhuangClip);
        }
    }
}
