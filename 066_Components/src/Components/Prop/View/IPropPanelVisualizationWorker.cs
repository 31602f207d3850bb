/*
 * Does work on a given set of prop panel visualization parts.
 */
namespace Components.Prop.View
{
    public interface IPropPanelVisualizationWorker
    {
        void Work(PropPanelVisualizationParts parts);
    }
}
