/*
 * Restores the default prop panel look by clearing the main view decoration layer and re-enabling
 * the title background, title border and main view background images.
 */
using Components.Prop;
using Components.Prop.View;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class NormalVisualization: MonoBehaviour, IPropPanelVisualizationWorker
    {
        public void Work(PropPanelVisualizationParts parts)
        {
            parts.tfMainViewDecorationLayerBg.DestroyChildren();
            parts.imgTitleBg.enabled = true;
            parts.imgTitleBorder.enabled = true;
            parts.imgMainViewBg.enabled = true;
        }
    }
}
