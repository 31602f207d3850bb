using GameBase;

namespace Components.Avatar
{
    /// <summary>
    /// 近景特写模式（暂时跨部件功能）
    /// </summary>
    public struct AvatarCloseupModel
    {
        // 是否看特写模式
        public bool canSeeCloseup;
    }
}
