/*
 * Processes server prop events. It records the prop's origin, fetches the prop, publishes a
 * NewPropEvent on App.Topics, and turns that event into one or more queued views. The first task
 * comes from the new-prop message controller. In room types that support it, models for another
 * player getting and using the prop are appended. Null tasks are filtered out before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Components.DataCenter;
using Components.EntityHub;
using Components.PropSystem;
using Components.User;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Prop;
using UniRx;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventPropHandler : IServerEventHandler
    {
        public async Task<List<QueueTask>> HandleServerEventData(ServerEventData eventData)
        {
            if (!(eventData is ServerPropEventData propEffectEvent))
            {
                return null;
            }
            
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);

            // A missing prop id ends handling after Show has already been reported, so no view is
            // queued.
            if (propEffectEvent.Prop.PropId == null)
            {
                // 道具为｛“id”: 5274553282899968 , “type”: “propCurse" } 会发生数据异常事件
                return null;
            }
            else
            {
                // 设置道具产生原因
                App.dataUpdater.SetPropGenerateOrigin(propEffectEvent.Prop.PropId, propEffectEvent.Prop.GenerateOrigin);
            }

            Property prop;
            // A failed fetch is swallowed and processing continues with a null prop, so
            // NewPropEvent and the views are built with a null Property.
            try
            {
                prop = await App.dataUpdater.GetOrSyncProp(propEffectEvent.Prop.PropId).ToTask();
            }
            catch (System.Exception)
            {
                prop = null;
            }
            
            NewPropEvent newPropEvent = new NewPropEvent(propEffectEvent, prop);
            await App.Topics.Publish(newPropEvent); // 投递通用事件，其他订阅逻辑(比如缓存什么的) 尽量订阅该事件
            (object vm, bool isShow) = ServerEventHandlerComm.GlobalScene.NewPropMsgCtrler.HandlePropEvent(newPropEvent);
            var qtList = new List<QueueTask>{new(vm)};
            
            // v5.1.5 需求 【牌桌接收目标道具信息提示，不需要区分公开程度，牌桌任何区域都需要接收并显示】
            if (ServerEventController.IsDefaultSituation(eventData) && isShow)
            {
                ServerEventController.SetCentralRegionPipeId(eventData);
            }

            if (PropEventModelController.IsSupport(AppController.Instance.EnterRoomType,
                    AppController.Instance.IsReplay))
            {
                qtList.Add(new QueueTask((await PropEventModelController.GetOtherPlayerGotPropModel(newPropEvent)),
                    nameof(OtherPlayerGotPropViewModel)));
                qtList.Add(new QueueTask((await PropEventModelController.GetOtherPlayerUsePropModel(newPropEvent)),
                    nameof(OtherPlayerUsePropViewModel)));
            }

            return qtList.Where(qt => qt != null).ToList();
        }
    }
}
