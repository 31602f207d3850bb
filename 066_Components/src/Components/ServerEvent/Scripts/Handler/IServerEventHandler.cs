/*
 * Contract that turns one ServerEventData into an awaited list of QueueTask items.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Components.ServerEvent;
using Nornerio.CoreData;
using Nornerio.CoreData.Events;

namespace Components.ServerEvent.Scripts.Handler
{
    public interface IServerEventHandler
    {
        /// <summary>
        /// 处理事件数据
        /// </summary>
        Task<List<QueueTask>> HandleServerEventData(ServerEventData eventData);
    }
}
