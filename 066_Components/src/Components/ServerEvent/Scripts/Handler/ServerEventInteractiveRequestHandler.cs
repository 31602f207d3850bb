/*
 * Handles interactive requests between two users. When both users have a view seat, an effect
 * flies between their seats on the desktop. Failing that, an auto-accept request opens its accept
 * link directly, and neither path queues a task. Otherwise, a request with a message addressed to
 * the current user has its response buttons stamped and is passed to the delegate given at
 * construction.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.User;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventInteractiveRequestHandler : AServerEventHandler
    {
        /// <summary>
        /// Produces the queue task for requests addressed to the current user.
        /// </summary>
        private Func<ServerEventData, Task<QueueTask>> _handleDeskCharacterEvent;

        public ServerEventInteractiveRequestHandler(Func<ServerEventData, Task<QueueTask>> handleDeskCharacterEvent)
        {
            _handleDeskCharacterEvent = handleDeskCharacterEvent;
        }
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            // Requests already shown as a desktop effect, or auto-accepted, produce no task.
            if (ShowInteractiveViews(eventData as ServerInteractiveRequestEventData)) return null;
            if (!string.IsNullOrEmpty(eventData.Message))
            {
                // Only requests whose To is the current user reach the delegate; all others yield
                // null.
                if (eventData is ServerInteractiveRequestEventData interactRequestData
                    && (interactRequestData.To as UserHyperlink)?.username == App.database.CurrentUsername)
                {
                    var fromUsername = (interactRequestData.From as UserHyperlink)?.username;
                    var buttons = interactRequestData.Interaction?.Buttons;
                    // Without buttons there is nothing to stamp, so no task is produced.
                    if (buttons == null) return null;
                    // 写入响应者，时间，间隔
                    foreach (var data in buttons)
                    {
                        // Only response links are stamped: owner set to the initiator's name, plus
                        // the request's duration and interval.
                        if (data.OnClick is not InteractiveResponseHyperlink response) continue;
                        response.Owner = new UserPropInfo()
                        {
                            userName = fromUsername,
                        };
                        response.Duration = interactRequestData.InteractiveDuration;
                        response.Interval = interactRequestData.EffectShowInterval;
                    }
                    return _handleDeskCharacterEvent(eventData);
                }
            }
            
            return null;
        }

        private void AutoAccept(ServerEventData eventData)
      {
          // Does nothing unless the request targets the current user and has a button whose link
          // is an Accept response. Only the first such button is used.
          if (eventData is not ServerInteractiveRequestEventData effectEvent ||
              (effectEvent.To as UserHyperlink)?.username != App.database.CurrentUsername) 
              return;
          
          var fromUsername = (effectEvent.From as UserHyperlink)?.username;
          if (eventData.Interaction?.Buttons == null) return;
          if (eventData.Interaction.Buttons.FirstOrDefault(data => 
                  data.OnClick is InteractiveResponseHyperlink { RespondType: RespondType.Accept })
                  ?.OnClick is not InteractiveResponseHyperlink acceptButtonHyperlink) return;
          // 写入响应者，时间，间隔
          acceptButtonHyperlink.Owner = new UserPropInfo()
          {
              userName = fromUsername,
          };
          acceptButtonHyperlink.Duration = effectEvent.InteractiveDuration;
          acceptButtonHyperlink.Interval = effectEvent.EffectShowInterval;
          // Opening the stamped link acts as if the user had clicked accept.
          App.openerHub.OpenAsync(acceptButtonHyperlink);
      }
        
        /// <summary>
        /// Returns true whenever the auto-accept path is taken, even if AutoAccept then returns
        /// early, so such a request queues nothing.
        /// </summary>
        private bool ShowInteractiveViews(ServerInteractiveRequestEventData effectEvent)
        {
            var initiatorName = (effectEvent.From as UserHyperlink)?.username;
            var responderName = (effectEvent.To as UserHyperlink)?.username;
            if (string.IsNullOrEmpty(initiatorName) || string.IsNullOrEmpty(responderName))
            {
                return false;
            }
            
            int showUserSeatIndex = RoomDataAdapter.GetViewSeatIndex(initiatorName);
            int targetUserSeatIndex = RoomDataAdapter.GetViewSeatIndex(responderName);
            // A negative seat index means the user is not shown. For example, an initiator at seat
            // 2 and a responder at -1 skip the effect; the method then auto-accepts, or returns
            // false if auto-accept is off.
            var bothShouldShowInDesktop = showUserSeatIndex >= 0 && targetUserSeatIndex >= 0;
            var autoAccept = effectEvent.AutoAccept;
            if (bothShouldShowInDesktop)
            {
                var desktopEffect = new EffectShowHyperlink()
                {
                    Duration = effectEvent.InteractiveDuration,
                    Interval = effectEvent.EffectShowInterval,
                    EffectShowType = ExtendInteractiveType.ToEffectShowType(effectEvent.InteractiveType),
                    AcceptorName = responderName,
                    InitiatorName = initiatorName,
                    PositionHyperlink = new PositionHyperlink()
                    {
                        PosType = PositionHyperlink.PositionType.BothSidesOfRole
                    }
                };
                ServerEventHandlerComm.GlobalScene
                    .InteractiveCtrler
                    .FlyDesktopEffect(effectEvent, desktopEffect, showUserSeatIndex, targetUserSeatIndex);
            }
            else if (autoAccept)
            {
                AutoAccept(effectEvent);
            }
            else return false;

            return true;
        }
    }
}
