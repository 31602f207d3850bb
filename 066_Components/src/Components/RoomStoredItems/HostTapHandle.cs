/*
 * Runs one tap on a host-room object. A locked tap is only reported. A free tap is reported,
 * raises the progress animator's "times" counter, and, if the current state still allows it, plays
 * a random clip and a random effect. Lock state and counter resets come from
 * HostRoomTapEventView's state observers.
 */
using Components.Audio;
using Components.ResourceDatabase;
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using static Components.RoomStoredItems.HostRoomTapEventView;

namespace Components.RoomStoredItems
{
    public class HostTapHandle
    {
        private const string HOST_ROOM_TAP = "hostRoomTap";
        private const string TAP_WHEN_LOCK = "invalidTap";
        private const string TAP_WHEN_FREE = "effectiveTap";

        public void OnTap(HostTapSetting setting, string objectName)
        {
            if (setting.tapLock)
            {
                App.uniReport.Report(new[] { HOST_ROOM_TAP, objectName, TAP_WHEN_LOCK }, 0f);
                return;
            }
            App.uniReport.Report(new[] { HOST_ROOM_TAP, objectName, TAP_WHEN_FREE }, 0f);
            // The count is raised before the check in RandomPlay, so the check sees the count
            // including this tap.
            IncreaseTapCount(setting);
            RandomPlay(setting);
        }

        void IncreaseTapCount(HostTapSetting setting)
        {
            var animator = setting.progressAnimator;
            // With no animator or controller the counter is left alone.
            if (!animator || animator.runtimeAnimatorController == null)
                return;

            animator.SetInteger(setting.timesParamName, animator.GetInteger(setting.timesParamName) + 1);
        }

        void RandomPlay(HostTapSetting setting)
        {
            if (!IsTapEffectValid(setting))
                return;

            PlayAnim(setting);
            PlayEffect(setting);
        }

        private bool IsTapEffectValid(HostTapSetting setting)
        {
            // Without a progress animator, every unlocked tap plays effects.
            if (!setting.progressAnimator)
                return true;

            var curStateInfo = setting.progressAnimator.GetCurrentAnimatorStateInfo(0);
            var times = setting.progressAnimator.GetInteger(setting.timesParamName);
            // A state with no matching entry gets the default value 0, so any count above 0 is
            // rejected; with a limit of 3, taps 1-3 play and the 4th does not.
            var conditionTimes = setting.tapTimesCondition.FirstOrDefault(c => c.nameHash == curStateInfo.shortNameHash).value;
            var isValid = times <= conditionTimes;
            // Disabling the tap animator also stops any tap animation already running once the
            // limit is passed.
            setting.tapAnimator.enabled = isValid;
            return isValid;
        }

        private void PlayAnim(HostTapSetting setting)
        {
            if (!setting.tapAnimOverriderCntrlr)
                return;

            // Random.Range with ints excludes the upper bound, so any clip in the list can be
            // picked.
            setting.tapAnimOverriderCntrlr[setting.tapClipName] = setting.clips[Random.Range(0, setting.clips.Count)];
            setting.tapAnimator.SetTrigger(setting.tapParamName);
        }


        private void PlayEffect(HostTapSetting setting)
        {
            if (!setting.tapEffects.Any())
                return;

            // Deactivating every effect first lets reactivating the chosen one restart its
            // PlayOnAwake sound or particles.
            setting.tapEffects.ForEach(e => e.SetActive(false));
            var rd = Random.Range(0, setting.tapEffects.Count);
            setting.tapEffects[rd].SetActive(true);
            var audioSource = setting.tapEffects[rd].GetComponentInChildren<AudioSource>();
            if (audioSource != null)
            {
                // The child's clip is also played as a one-shot through the app's audio player on
                // the Sound channel.
                App.audioPlayer.PlayOneShot(audioSource.clip, AudioSourceType.Sound);
            }
        }
    }
}
