/*
 * Modes start at 1, so a default zero value matches no member.
 */
namespace Common.GameModel
{
    /// <summary>
    /// 头像特效模式
    /// </summary>
    public enum PortraitEffectMode
    {
        trashTalk = 1,
        storyboard = 2,
    }
}
