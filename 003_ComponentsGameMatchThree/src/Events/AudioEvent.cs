namespace Components.Game.MatchThree.Events
{
    /// <summary>
    /// 炸弹爆炸
    /// </summary>
    public class AudioPlayBoomEvent
    {
        
    }

    /// <summary>
    /// 磨盘加速,时间快速清空
    /// </summary>
    public class AudioPlayTimeClearUpEvent
    {
        
    }
}
