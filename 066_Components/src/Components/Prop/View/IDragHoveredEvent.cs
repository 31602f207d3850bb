/*
 * Single callback, OnHovered, raised for a hover during a drag.
 */
namespace Components.Prop.View
{
    public interface IDragHoveredEvent
    {
        void OnHovered();
    }
}
