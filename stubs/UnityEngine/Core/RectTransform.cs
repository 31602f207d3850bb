// Stands in for UnityEngine.RectTransform (Unity engine): the Transform of UI objects, with its anchors, pivot and
// size.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
    }
}
