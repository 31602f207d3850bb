/*
 * Floor background kinds; None is 0, so an unassigned field defaults to None.
 */
namespace Components.Game.MatchThree.LevelData
{
    /// <summary>
    /// 区别背景类型
    /// </summary>
    public enum BackgroundType
    {
        None = 0,

        BoxLight = 1,

        BoxDark = 2
    }
}
