/*
 * Plays prebuilt avatar animations requested as Model messages on the game.avatar event-queue
 * channel. UpdateModel looks up the requested PreBuildAnim in a map built in Awake and writes the
 * handler's returned value into timeTaken. Kinds with no handler leave timeTaken as it was.
 */
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Components;
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Components.Avatar
{
    public class AvatarAnimPlayer : ModelingViewInTime<AvatarAnimPlayer.Model>
    {
        [GameBase.EventQueueMessage("", "game", Channel = "game.avatar")]
        public class Model
        {
            public PreBuildAnim anim;
            public Func<bool> runningDelegate;
        }

        public enum PreBuildAnim
        {
            WaitingToStart,
            WinBalance1,
            WinBalance2,
            LoseBalance2,
        }
        [SerializeField] string waitingKey;
        /// <summary>
        /// Only WaitingToStart is mapped, so requests for the other PreBuildAnim values do nothing
        /// in UpdateModel.
        /// </summary>
        Dictionary<PreBuildAnim, Func<Model, float>> _bindPlayer;

        private void Awake()
        {
            _bindPlayer = new Dictionary<PreBuildAnim, Func<Model, float>>()
            {
                {PreBuildAnim.WaitingToStart, PlayWaitingAnim},
            };
        }

        /// <summary>
        /// _bindPlayer is created in Awake, so this relies on Awake having run before the first
        /// model arrives.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (_bindPlayer.TryGetValue(model.anim, out var playAction))
            {
                timeTaken = playAction.Invoke(model);
            }
        }

        private float PlayWaitingAnim(Model m)
        {
            var builtInAnim = AvatarBuiltInAnim.Current;
            var avatarPlayer = Common.RoomPlayerAvatar.GetInstance(false);
            // The waiting gesture runs as a coroutine on this component for the bottom-seat
            // avatar, with runningDelegate handed to GestureLoop; if either singleton is missing,
            // nothing plays.
            if (builtInAnim != null && avatarPlayer != null)
            {   
                StartCoroutine(builtInAnim.GestureLoop(avatarPlayer[GameBase.TSeatType.stBottom],
                    AvatarGesture.Waiting, waitingKey, m.runningDelegate)
                );
            }
            // Returns 0 as timeTaken whether or not the loop started.
            return 0;
        }
    }
}
