/*
 * A canvas prefab view that adds no fields or behaviour.
 */
namespace Nornerio.UI.Unity.BasicViews
{
    public class CanvasView:APrefabView
    {
        
    }
}
