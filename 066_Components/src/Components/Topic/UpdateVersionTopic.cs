/*
 * Carries the update controller's status and a download size held as a long.
 */
using Components.Update;

namespace Components.Topic
{
    public class UpdateVersionTopic
    {
        public UpdateController.StatusType status;
        public long downloadSize;
    }
}
