/*
 * Applies the race look to the prop panel by replacing the decoration layer with one background
 * decoration instance and hiding the main view background image.
 */
using UnityEngine;

namespace Components.Prop.View
{
    public class RaceVisualization: MonoBehaviour, IPropPanelVisualizationWorker
    {
        [SerializeField] private RectTransform backgroundDecorationPrefab;
        public void Work(PropPanelVisualizationParts parts)
        {
            parts.tfMainViewDecorationLayerBg.DestroyChildren();
            Instantiate(backgroundDecorationPrefab, parts.tfMainViewDecorationLayerBg);
            parts.imgMainViewBg.enabled = false;
        }
    }
}
