namespace Components.Topic
{
    /// <summary>
    /// 本地游戏开始
    /// </summary>
    public class StartLocalGameTopic
    {
    }
}
