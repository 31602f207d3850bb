/*
 * Builds a TaskEffectShowView model for an expired task and queues it immediately. The related
 * prop is fetched in the background and written into model.Property when it arrives, so the view
 * may start without it. Fetch errors are only logged. Show is not reported here.
 */
using System.Threading.Tasks;
using Components.DataCenter;
using Components.ServerEvent.View;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using UniRx;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventTaskExpiredHandler : AServerEventHandler
    {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            var data = eventData as ServerTaskExpiredEventData;
            
            var model = new TaskEffectShowView.Model()
            {
                EventType = TaskEventType.TaskExpired, // 过期类
                TaskEffectType = ExtendTaskProgressEvent.GetExpiredEffectType(data),
                Message = eventData.Message,
            };
            // 获取道具信息，更新
            App.dataUpdater.GetOrSyncProp(data?.PropId).Subscribe(p =>
            {
                model.Property = p;
            }, exp =>
            {
                DebugWrapper.LogExceptionWithExtraMessage(exp, "获取道具信息失败：" + data?.PropId);
            });
            return Task.FromResult(new QueueTask(model));
        }
    }
}
