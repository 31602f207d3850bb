/*
 * Carries one mutable visibility flag, which is false unless set.
 */
namespace Components.Topic
{
    public class RankBoardListTopic
    {
        public bool IsShow;
    }
}
