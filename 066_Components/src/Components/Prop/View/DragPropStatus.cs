/*
 * Drag states of a prop, from Idle at zero through Drop.
 */
namespace Components.Prop.View
{
    /// <summary>
    /// 拖拽道具状态
    /// </summary>
    public enum DragPropStatus
    {
        Idle,
        Press,
        Drag,
        Drop,
    }
}
