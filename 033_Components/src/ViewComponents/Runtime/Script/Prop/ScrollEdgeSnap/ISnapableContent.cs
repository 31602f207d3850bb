/*
 * Snappable content reports a line count and a spacing for a given Direction, which is either
 * Horizontal or Vertical.
 */
namespace ViewComponents.Runtime.Script.Prop.ScrollEdgeSnap
{
    public interface ISnapableContent
    {
        int GetLines(Direction direction);

        float GetSpacing(Direction direction);
    }

    public enum Direction
    {
        Horizontal,
        Vertical
    }
}
