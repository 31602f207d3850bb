/*
 * Drag contract with StartDrag, DoDragging and StopDrag, each taking world input data; only the
 * start and stop methods return a bool, and IsDragging is read-only.
 */
namespace Components.UserInput.WorldDetector
{
    public interface IDragListener
    {
        bool StartDrag(WorldInputData data);
        void DoDragging(WorldInputData data);
        bool StopDrag(WorldInputData data);
        bool IsDragging { get; }
    }
}
