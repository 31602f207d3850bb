/*
 * Holds one public boolean, ReopenManageView, which stays false unless the creator sets it.
 */
namespace Components.Topic
{
    public class ExitFromRecordSceneTopic
    {
        public bool ReopenManageView;
    }
}
