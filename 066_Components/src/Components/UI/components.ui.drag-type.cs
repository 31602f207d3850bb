/*
 * Drag phases in order: Start is 0, Draging 1, Stop 2.
 */
namespace Components.UI
{
    public enum DragType
    {
        Start,
        Draging,
        Stop
    }
}
