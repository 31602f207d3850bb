
namespace Components.Game.MatchThree.Events
{
    /// <summary>
    /// 地图抖动，用于引导或者Item使用
    /// </summary>
    public class LevelMapShakeEvent
    {
        
    }
}
