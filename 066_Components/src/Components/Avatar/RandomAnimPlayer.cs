/*
 * Plays animations from the configured items of one category on the avatars of the chosen seats,
 * looping per seat until the next update or until the component becomes invalid. UpdateView
 * cancels previous loops through a shared CancellationTokenSource, then stops for a reset or
 * starts one async loop per seat with a new token. Each loop waits a random time from an item's
 * duration range and then plays that item, cycling through the matching items in order. A category
 * flagged for fast startup plays the first item at once.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cheers;
using Common;
using Components.Avatar;
using GameBase;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
using UnityEngine.AddressableAssets;
using ViewComponents;
using ViewComponents.Async;
using ViewComponents.Data;
using Random = UnityEngine.Random;

namespace Components.Avatar
{
    // 特殊的动画表现器，用于播放随机动画
    public class RandomAnimPlayer : ModelingView<RandomAnimPlayerModel>
    {
        [Serializable]
        class ConfigItem
        {
            public RdAnimCategory Category;
            public IntRange PlayDuration;
            public bool usingGesture;
            public AvatarGesture gesture;
            public bool usingStance;
            public AvatarStance stance;
            public bool usingEmotion;
            public AvatarEmotion emotion;
            public string stanceKey;
            public string gestureKey;
            public string emotionKey;

            /// <summary>
            /// Each layer flag decides whether that layer's value is passed or left null; the three
            /// keys are always passed.
            /// </summary>
            public AvatarAnimMix ToAnimMix()
            {
                var g = usingGesture ? new AvatarGesture?(gesture) : null;
                var s = usingStance ? new AvatarStance?(stance) : null;
                var e = usingEmotion ? new AvatarEmotion?(emotion) : null;
                return AvatarAnimMix.Make(g, s, e, gestureKey, stanceKey, emotionKey);
            }
        }

        [Serializable]
        class CategoryConfig
        {
            public RdAnimCategory Category;
            public bool FastStartup;

            /// <summary>
            /// Returns a new instance on each read, used when no entry matches the category.
            /// </summary>
            public static CategoryConfig Default
            {
                get => new CategoryConfig {FastStartup = false};
            }
        }


        [SerializeField] private ConfigItem[] AnimConfig;

        [SerializeField, ArrayLabel(typeof(RdAnimCategory))]
        private CategoryConfig[] CategoryConfigs;

        private ConfigItem[] playingItems;
        private CancellationTokenSource playingTask;


        public override Task UpdateView(RandomAnimPlayerModel model)
        {
            playingTask?.Cancel();
            if (model.Reset) return Task.CompletedTask;
            playingItems = AnimConfig.Where(c => c.Category == model.Category)
                .ToArray();
            if (playingItems == null || playingItems.Length == 0) return Task.CompletedTask;
            // 拿到配置
            var categoryConfig = CategoryConfigs.FirstOrDefault(c => c.Category == model.Category) ??
                                 CategoryConfig.Default;
            playingTask = new CancellationTokenSource();
            // The Play tasks are not awaited, so the returned task completes at once while the
            // loops keep running.
            model.ApplySeats.ForEach(seat => Play(seat, categoryConfig, playingItems, playingTask.Token));
            return Task.CompletedTask;
        }

        private async Task Play(TSeatType seatType, CategoryConfig categoryConfig,
            ConfigItem[] configItems, CancellationToken token)
        {
            var index = 0;
            if (categoryConfig.FastStartup)
            {
                PlayAnim(seatType, configItems[index++ % configItems.Length]);
            }

            while (!token.IsCancellationRequested && IsValid())
            {
                var item = configItems[index++ % configItems.Length];
                await new WaitForSeconds(Random.Range(item.PlayDuration.Min, item.PlayDuration.Max));
                // Checked again after the wait, so a cancellation or disable during the delay
                // plays nothing.
                if (token.IsCancellationRequested || !IsValid()) break;
                PlayAnim(seatType, item);
            }
        }

        private bool IsValid()
        {
            // this != null uses Unity's overloaded comparison, so it turns false once the
            // component has been destroyed.
            return this != null && enabled;
        }

        private void PlayAnim(TSeatType seatType, ConfigItem configItem)
        {
            RoomPlayerAvatar.GetInstance(false)[seatType].anim.Play(configItem.ToAnimMix(), false);
        }
    }

    public class RandomAnimPlayerModel
    {
        public bool Reset;
        public RdAnimCategory Category;
        public TSeatType[] ApplySeats;

        public static TSeatType[] Self => new TSeatType[] { TSeatType.stBottom};

        /// <summary>
        /// Returns seats 1 through playerCount-1 in enum order: for 4 players the values 1, 2 and
        /// 3, and for 1 player an empty array; 0 throws, since the array size would be -1.
        /// </summary>
        public static TSeatType[] Others(int playerCount)
        {
            var list = new TSeatType[playerCount - 1];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = (TSeatType) (i + 1);
            }

            return list;
        }
    }
}
