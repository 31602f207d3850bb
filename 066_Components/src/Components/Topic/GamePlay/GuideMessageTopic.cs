/*
 * Wraps a single mutable guide-message value and adds no behavior.
 */
namespace Components.Topic.GamePlay
{
    public class GuideMessageTopic
    {
        public GameBase.TGuideMessage message;
    }
}
