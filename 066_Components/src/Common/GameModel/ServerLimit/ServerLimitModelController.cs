/*
 * Reacts to time-limit messages while in the hall by finding the next server with a higher bet
 * count than the current one and pushing a ServerLimitModel that offers the move. EnterHall must
 * run first: it builds the message parser, registers this controller on its event queue and
 * records the current server's raw data. The chosen server is kept in a field so that reqJumpRoom,
 * passed out as the model's callback, can later request the jump; ExitHall undoes the
 * registration.
 */
using System.Linq;
using clojure.lang;
using Components;
using Components.GameEntrance;
using Nornerio.ClojureTool;
using UnityEngine;


namespace Common.GameModel.ServerLimit
{
    public class ServerLimitModelController : GameModelControllerBase
    {
        private ServerLimitMsgParser m_parser;
        private object m_curServer;
        private object m_sugServer;

        /// <summary>
        /// True only for that one game name in a NORMAL room.
        /// </summary>
        public static bool IsSupport(string game, RoomType roomType)
        {
            return game == "3DCSMJ" && roomType == RoomType.NORMAL;
        }
        public void recv_limit_info(TimeLimitMsg msg, long ticks)
        {
            if (msg.IsLimit)
            {
                var cur = DataConverter.GetFieldBetCount(m_curServer);
                // Takes every server listed for the current server game type, keeps those whose
                // bet count exceeds the current one and picks the lowest; with current 10 and
                // candidates 5, 20 and 50 it picks 20.
                m_sugServer = ClojureObjectConverter.CastMap(ClojureObjectConverter.Get(GameEntranceCtrler.GameServers,
                    ExtendServerGameType.ToKeyword(Components.App.database.ServerGameType))).Cast<clojure.lang.IMapEntry>().Select(kv => kv.val())
                    .Where(d => DataConverter.GetFieldBetCount(d) > cur)
                    .OrderBy(s => DataConverter.GetFieldBetCount(s))
                    .FirstOrDefault();
                // No server with a higher bet count means no offer is pushed.
                if (m_sugServer == null)
                {
                    return;
                }
                SafePush(new ServerLimitModel
                {
                    Force = msg.Force,
                    Round = msg.Round,
                    SuggestServer = DataConverter.GetFieldName(m_sugServer),
                    CurrentServer = DataConverter.GetFieldName(m_curServer),
                    callback = reqJumpRoom
                });
            }
        }

        /// <summary>
        /// Uses the server last stored by recv_limit_info, so a later limit message replaces the
        /// target.
        /// </summary>
        public void reqJumpRoom()
        {
            PushToCtrler(new JumpServerRequest
            {
                Server = m_sugServer
            });
        }

        public override void EnterHall(GameModelEvents.EnterHall cmd, long receiveTimeTicks)
        {
            m_parser = Components.CommMsgParser.BuildParser<ServerLimitMsgParser>();
            m_parser.EventQueue.Register(this);
            m_curServer = cmd.ServerInfo.rawData;
        }

        public override void ExitHall(GameModelEvents.ExitHall cmd, long receiveTimeTicks)
        {
            // The null check lets ExitHall run without a prior EnterHall, or twice in a row.
            if (m_parser != null)
            {
                m_parser.EventQueue.Unregister(this);
                m_parser.Disable();
                m_parser = null;
            }
        }

        public override void EnterRoom(GameModelEvents.EnterRoom cmd, long receiveTimeTicks)
        {
        }

        public override void StartGame(GameBase.TGameStartViewCmd cmd, long receiveTimeTicks)
        {
        }

        public override void EnterBalance(GameModelEvents.EnterBalance cmd, long receiveTimeTicks)
        {
        }
    }
}
