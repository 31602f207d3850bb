/*
 * Defines only the message model for the host-choosing step. It carries the phase, the chosen host
 * type, whether the entry is a replayed history item, the voice to play, and the callback that
 * receives a choice.
 */
using System;
using ChinesePokerAI.SDH;
using GameBase;
using UnityEngine;

namespace SDH.View
{
    public class HostView
    {
        [Serializable, EventQueueMessage("", "game.sdh.view")]
        public class Model
        {
            public Phase phase;
            public TCardHostType hostType;
            public bool isHistory;
            public PlayerVoiceInfo voice;
            public Action<TCardHostType> onChooseHost;

            public enum Phase
            {
                None,
                SelfChoosing,
                OtherChoosing,
                GiveUp,
                Complete
            }
        }
    }
}
