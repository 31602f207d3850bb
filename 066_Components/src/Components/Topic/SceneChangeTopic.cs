/*
 * Carries a from/to scene pair; SceneChangedTopic reuses both properties unchanged.
 */
namespace Components.Topic
{
    public class SceneChangeTopic
    {
        public SceneType From { get; set; }
        public SceneType To { get; set; }
    }

    public class SceneChangedTopic : SceneChangeTopic
    {
    }
}
