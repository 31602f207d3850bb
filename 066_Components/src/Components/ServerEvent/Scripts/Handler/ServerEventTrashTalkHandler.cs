/*
 * Turns a trash-talk event from a seated user into a TTrashTalkInfo model for the desk. Events of
 * another type, events not sent by a user, and events from a user with no view seat return null,
 * so nothing is queued.
 */
using System.Threading.Tasks;
using Common;
using Components.User;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Hyperlink.Extends.Types;

namespace Components.ServerEvent.Scripts.Handler
{
    public class ServerEventTrashTalkHandler : AServerEventHandler
    {
        protected override Task<QueueTask> HandleServerEventDataAndGetQueueTask(ServerEventData eventData)
        {
            var trashTalkData = eventData as ServerTrashTalkEventData;
            if (trashTalkData == null)
            {
                return null;
            }
            
            // Show is reported before the sender and seat checks, so it is reported even for
            // events that end with nothing queued.
            ServerEventHandlerComm.HandleEventOperation(eventData, EventOperation.Show);
            
            if (!(eventData.From is UserHyperlink link))
            {
                return null;
            }

            var seatIndex = RoomDataAdapter.GetViewSeatIndex(link.username);
            if (seatIndex < 0)
            {
                return null;
            }
            
            // The non-negative view seat index is cast directly to TSeatType.
            var model = new GameBase.TTrashTalkInfo()
            {
                content = trashTalkData.TrashId,
                regionId = trashTalkData.RegionId,
                viewSeat = (GameBase.TSeatType)seatIndex,
                sex = App.database.UserInfos[link.username].PropInfo.GetSex(),
                srcName = link.username,
            };

            return Task.FromResult(new QueueTask(model));
        }
    }
}
