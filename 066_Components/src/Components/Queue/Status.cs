/*
 * Queue states, from Hide at zero to QueueSuccess at three.
 */
using Nornerio.CoreData.Pattern;

namespace Components.Queue 
{
    public enum Status
    {
        Hide,
        NotInQueue,
        Queuing,
        QueueSuccess
    }
}
