/*
 * Reports Show for a rank-board event and returns the list of queue tasks the rank board
 * controller builds from it. The event is cast with as, so another event type reaches the
 * controller as null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventRankBoardHandler : IServerEventHandler
    {
        public async Task<List<QueueTask>> HandleServerEventData(ServerEventData eventData)
        {
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            return await ServerEventHandlerComm.GlobalScene.RankBoardCtrler.HandleRankBoardEvent(eventData as ServerRankBoardEventData);
        }
    }
}
