/*
 * Turns the <sg_time_limit> message into a TimeLimitMsg for the game.serverlimit channel.
 */
using Components;
using System.Collections.Generic;

namespace Common.GameModel.ServerLimit
{
    public class ServerLimitMsgParser : Components.CommMsgParser
    {
        [MsgParserFunc(MsgHead = "<sg_time_limit>")]
        static TimeLimitMsg ParseTimeLimit(List<string> data)
        {
            return new TimeLimitMsg
            {
                IsLimit = data[1] == "1",
                Force = data[2] == "1",
                Round = int.Parse(data[3])
            };
        }
    }


    [GameBase.EventQueueMessage(Channel = "game.serverlimit")]
    public class TimeLimitMsg
    {
        public bool IsLimit;
        public bool Force;
        public int Round;
    }
}
