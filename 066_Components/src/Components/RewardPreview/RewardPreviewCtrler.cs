/*
 * Controller that opens, steps through and closes the reward preview by pushing models to views.
 * Show picks the first previewable clicked reward and hides the prop panel. It flattens the
 * previewable rewards of all given props to find the reward's position, then pushes a
 * RewardPreviewView model whose arrow callbacks re-enter Show for the neighbouring reward.
 * AudioPreview pushes an AudioPreviewView model whose play and stop actions pause and restore
 * background music around a one-shot clip. The last pushed model is kept so Source and Close can
 * reuse its source and close callback.
 */
using Components.Audio;
using Components.Prop;
using Components.Prop.Extension;
using Components.Prop.View;
using Components.ResourceDatabase;
using Nornerio.CoreData;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
namespace Components.RewardPreview {

    public class RewardPreviewCtrler : SubCtrler
    {
        private RewardPreviewView.Model model;

        /// <summary>
        /// Reports Hide until a preview has been shown.
        /// </summary>
        public PropEffectMode Source => model?.source ?? PropEffectMode.Hide;
        public void Show(PropertyReward[] clickedRewards,Property prop,IEnumerable<Property>props, PropEffectMode source,bool isCallShowProp, Action<Property>showProp, Action onClose = null)
        {
            // If no clicked reward is previewable, nothing is pushed and the current views stay as
            // they are.
            var reward = clickedRewards.FirstOrDefault(x => x.IsPreviewable());
            if (reward == null) return;
            // Opened from the package, the prop panel's effect mode becomes Free; from any other
            // source it becomes Hide.
            PushToView(new PropPanel.Model()
            {
                isShow = false, propEffectMode = source == PropEffectMode.Package ? PropEffectMode.Free : PropEffectMode.Hide
            });
            // index stays -1 when no props are given or the reward is not in the flattened list,
            // and then both arrows are hidden. With three flattened rewards and the reward at
            // position 2, isFirstItem is false and isLastItem is true, so only the left arrow
            // shows.
            int index = -1;
            List<PropertyReward> allRewards = null;
            if (props != null && props.Any())
            {
                allRewards = props.SelectMany(PreviewableRewards).ToList();
                index = allRewards.IndexOf(reward);
            }
            

            model =new RewardPreviewView.Model
            {
                isShow = true,
                reward = reward,
                prop = prop,
                isFirstItem = allRewards == null || index == -1 || index == 0,
                isLastItem = allRewards == null || index == -1 || index == allRewards.Count - 1,
                source = source,
                onLeftBtnClick = () =>
                {
                    // The lambdas capture this call's index, so each arrow moves exactly one step
                    // from the reward currently shown.
                    Jump(index - 1);
                },
                onRightBtnClick = () =>
                {
                    Jump(index + 1);
                },
                onClose = onClose
            };
            PushToView(model);
            AudioPreview(reward);
            
            if (isCallShowProp)
            {
                showProp?.Invoke(prop);
            }

            // Out-of-range steps are ignored. A step re-enters Show, which rebuilds the model and
            // arrow state for the new position. The showProp callback fires only when the
            // neighbouring reward belongs to a different prop object.
            void Jump(int i)
            {
                if (i < 0 || i >= allRewards.Count) return;
                var newReward = allRewards[i];
                // The owning prop is the first prop whose direct rewards or first select entry
                // contain the reward, as ContainsReward checks.
                var newProp = props.First(p => ContainsReward(p, newReward));
                Show(new[] { newReward }, newProp, props, source, !ReferenceEquals(newProp, prop),showProp, onClose);
            }
        }

        /// <summary>
        /// Only the reward's first item seed is checked. When it is not an audio right, the audio
        /// panel is hidden and no actions are set.
        /// </summary>
        private void AudioPreview(PropertyReward reward)
        {
            UserAudioRightItemSeed audioItemSeed =
                reward.GetSafeItemSeeds().FirstOrDefault() as UserAudioRightItemSeed;
            if (audioItemSeed == null)
            {
                PushToViewNoBlocking(new AudioPreviewView.Model()
                {
                    IsShow = false
                });
                return;
            }

            var audioItem = AudioDatabase.Instance.GetAudioItem(audioItemSeed?.AudioId.GetBindName());
            // Clips tagged bgm play on the BGM channel, and all others play on the Sound channel.
            AudioSourceType sourceType = audioItem.tags.Contains("bgm")? AudioSourceType.BGM 
                                                                         :AudioSourceType.Sound;
            PushToViewNoBlocking(new AudioPreviewView.Model()
            {
                IsShow = true,
                PlayAction = () =>
                {
                    // The CanPlay check runs at click time, so a setting changed after opening
                    // still applies.
                    if (CanPlay(audioItem.tags))
                    {
                        Play(audioItemSeed?.AudioId.GetBindName(),sourceType);
                    }
                },
                StopAction = () =>
                {
                    Stop(sourceType);
                },
                AudioLength = audioItem.length,
                CanPlay = () => CanPlay(audioItem.tags)
            });
        }

        private bool CanPlay(string[] tags)
        {
            // Clips tagged sound follow the sound setting, and every other clip follows the music
            // setting.
            if (!tags.Contains("sound")) return App.gameArchive.isMusicOpened;
            return App.gameArchive.isSoundOpened;
        }
        
        private void Play(string audioId,AudioSourceType type)
        {
            // Background music is paused here and restored in Stop. The target channel is stopped
            // before PlayOneShot, so pressing play again restarts the clip instead of layering it.
            App.audioPlayer.Pause(AudioSourceType.BGM);

            AudioClip clip = AudioDatabase.Instance.GetAudioClip(audioId);
            App.audioPlayer.Stop(type);
            App.audioPlayer.PlayOneShot(clip, type);

        }

        private void Stop(AudioSourceType type)
        {
            App.audioPlayer.Restore(AudioSourceType.BGM);
            App.audioPlayer.Stop(type);
        }

        public void Close()
        {
            // onClose is carried over from the last shown model, because the view invokes the
            // callback of the model it receives.
            PushToView(new RewardPreviewView.Model
            {
                isShow = false,
                onClose = model?.onClose
            });
            
            PushToViewNoBlocking(new AudioPreviewView.Model()
            {
                IsShow = false
            });
        }

        IEnumerable<PropertyReward> PreviewableRewards(Property prop)
        {
            // Yields an empty sequence when the prop has no rewards, and Concat is skipped only when there is
            // also no optional entry.
            var rewards = prop._rewards?.Where(x => x.IsPreviewable()) ?? Enumerable.Empty<PropertyReward>();
            // Only the first select-type entry is expanded. Its options' previewable rewards come
            // after the prop's own, and this order sets arrow navigation.
            var optionalEnter = prop._rewards?.FirstOrDefault(x => x.type == PropertyRewardType.select);
            if (optionalEnter != null)
            {
                var options = optionalEnter.rewardSelectOptions
                    .SelectMany(x => x.rewards).Where(x => x.IsPreviewable());
                rewards = rewards.Concat(options);
            }
            return rewards;
        }

        /// <summary>
        /// A reward belongs to a prop if it is one of the prop's direct rewards, or appears among
        /// the options of its first select entry.
        /// </summary>
        bool ContainsReward(Property prop,PropertyReward reward)
        {
            var rewards = prop._rewards;
            if (rewards.Contains(reward)) return true;
            var optionalEnter = rewards.FirstOrDefault(x => x.type == PropertyRewardType.select);
            return optionalEnter != null && optionalEnter.rewardSelectOptions.Any(x => x.rewards.Any(y => y == reward));
        }
    }
}
