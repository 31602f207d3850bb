using System.Threading.Tasks;
using static Components.ServerEvent.View.TextInputView;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;

namespace Components.ServerEvent.Scripts.Handler
{
    /// <summary>
    /// Shows a text-input view; events that are not input events or that carry no inputs are
    /// dropped.
    /// </summary>
    public class ServerEventInputHandler : AServerEventHandler
    {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            if (eventData is not ServerInputEventData inputEventData || inputEventData.Inputs.SafeLength() == 0)
            {
                return null;
            }
            
            // Show is recorded only after the event has passed the input checks.
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            var view = ServerEventHandlerComm.BuildViewModel<View.TextInputView.Model>(eventData);
            view.inputs = inputEventData.Inputs;
            return Task.FromResult(new QueueTask(view));
        }
    }
}
