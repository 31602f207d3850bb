/*
 * Turns a server response to an interactive request between two users into an avatar effect on the
 * desk. ShowInteractiveViews finds both users' view seats and plays either the accept or the deny
 * effect. If the initiator has left the room, the event goes to the desk-character callback given
 * in the constructor instead. When no effect is played and the event carries a message, it falls
 * back to the shared unknown-event handling.
 */
using System;
using System.Threading.Tasks;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink;
using Common;
using Components.EntityHub;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Linq;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventInteractiveRespondHandler : AServerEventHandler
    {
        /// <summary>
        /// Callback supplied by the owner; it receives the event when the initiator has no view
        /// seat, and the task it returns becomes the result.
        /// </summary>
        private readonly Func<ServerEventData, Task<QueueTask>> _handleDeskCharacterEvent;

        public ServerEventInteractiveRespondHandler(Func<ServerEventData, Task<QueueTask>> handleDeskCharacterEvent)
        {
            _handleDeskCharacterEvent = handleDeskCharacterEvent;
        }

        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            Task<QueueTask> task;
            var hdlSelf = ShowInteractiveViews(eventData as ServerInteractiveRespondEventData, out task);
            // task is set only when the initiator had no seat. A null result queues nothing:
            // either an effect was already played, or there is no message to fall back on.
            if (hdlSelf || string.IsNullOrEmpty(eventData.Message))
            {
                return task;
            }
            return Task.FromResult(ServerEventHandlerComm.HandleUnknownEvent(eventData));
        }
        
        private bool ShowInteractiveViews(ServerInteractiveRespondEventData effectEvent, out Task<QueueTask> qt)
        {
            qt = null;
            string initiatorName = (effectEvent.From as UserHyperlink)?.username;
            string acceptorName = (effectEvent.To as UserHyperlink)?.username;
            // Both ends must be user links with a username; otherwise the caller's message
            // fallback decides.
            if (string.IsNullOrEmpty(initiatorName) || string.IsNullOrEmpty(acceptorName))
            {
                return false;
            }

            var initiatorSeatId = RoomDataAdapter.GetViewSeatIndex(initiatorName);
            var acceptorSeatId = RoomDataAdapter.GetViewSeatIndex(acceptorName);
            if (initiatorSeatId < 0)
            {
                // 发起者已退出房间，无需处理
                qt = _handleDeskCharacterEvent.Invoke(effectEvent);
                return true;
            }

            PositionHyperlink posLink = new PositionHyperlink
            {
                PosType = PositionHyperlink.PositionType.Rock
            };
            EffectShowHyperlink link = new EffectShowHyperlink
            {
                Duration = effectEvent.InteractiveDuration,
                Interval = effectEvent.EffectShowInterval,
                EffectShowType = effectEvent.InteractiveType.ToEffectShowType(),
                AcceptorName = acceptorName,
                InitiatorName = initiatorName,
                PositionHyperlink = posLink
            };
            IEntity entity = null;
            // The effect entity is looked up only when the acceptor is seated, so an accept with
            // an unseated acceptor plays with a null entity.
            if (acceptorSeatId >= 0)
            {
                entity = App.database.EntityHub.Find(link).FirstOrDefault();
                if (entity == null)
                {
                    return false;
                }
            }

            if (effectEvent.RespondType == RespondType.Accept)
            {
                // 播放同意特效
                ServerEventHandlerComm.GlobalScene.InteractiveCtrler.PlayAvatarAcceptEffect(link, entity);
            }
            else
            {
                // At this point entity is null only when the acceptor has no seat, so a deny is
                // shown only between two seated users.
                if (acceptorSeatId < 0 || entity == null)
                {
                    return false;
                }
                // 播放拒绝特效
                ServerEventHandlerComm.GlobalScene.InteractiveCtrler.PlayAvatarDenyEffect(link, entity, initiatorSeatId, acceptorSeatId);
            }
            return true;
        }
    }
}
