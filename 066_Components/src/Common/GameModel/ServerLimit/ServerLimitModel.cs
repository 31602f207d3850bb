/*
 * Message on the game.serverlimit channel describing a suggested server move: whether it is
 * forced, the round count, both server names and a callback run on acceptance.
 */
using System;
using Common.GameModel;
using Components;
using GameBase;
using UniRx;

namespace Common.GameModel.ServerLimit
{
    [EventQueueMessage(Channel = "game.serverlimit")]
    public class ServerLimitModel
    {
        public bool Force;
        public int Round;
        public string SuggestServer;
        public string CurrentServer;
        public Action callback;
    }
}
