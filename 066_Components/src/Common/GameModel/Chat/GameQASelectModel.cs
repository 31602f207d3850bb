/*
 * A game-channel message offering question and answer ids to choose from. onSelect receives
 * whether the choice was a question, and the chosen id.
 */
using System;
using UnityEngine;
using GameBase;

namespace Common.GameModel.Chat
{
    [Serializable]
    [EventQueueMessage("", "game", Channel = "game")]
    public struct GameQASelectModel
    {
        public int[] questionIds;
        public int[] answerIds;
        public Action<bool, int> onSelect;

        public GameQASelectModel(int[] questions, int[] answers, Action<bool, int> onSelect)
        {
            questionIds = questions;
            answerIds = answers;
            this.onSelect = onSelect;
        }
    }
}
