/*
 * Immutable message whose single flag is fixed at construction and says whether to reconnect to
 * the game server afterwards.
 */
namespace Components.Topic
{
    public class ExitGameServerTopic
    {
        public readonly bool NeedReconnectGameServer;

        /// <param name="needReconnectGameServer">
        /// 是否需要重新连接游戏服务器
        /// </param>
        public ExitGameServerTopic(bool needReconnectGameServer)
        {
            NeedReconnectGameServer = needReconnectGameServer;
        }
    }
}
