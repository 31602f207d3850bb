/*
 * Holds the prop panel pieces that visualization workers toggle or refill: the title and main view
 * images and the decoration layer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class PropPanelVisualizationParts: MonoBehaviour
    {
        [SerializeField] public Image imgTitleBg;
        [SerializeField] public Image imgTitleBorder;
        [SerializeField] public Image imgMainViewBg;
        [SerializeField] public Transform tfMainViewDecorationLayerBg;   
    }
}
