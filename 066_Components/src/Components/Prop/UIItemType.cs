/*
 * UI item kinds, with None as the zero default.
 */
namespace Components.Prop
{
    public enum UIItemType
    {
        None, // 没交互逻辑不应该到达这里
        PropStore, // 商店进入游戏
    }
}
