/*
 * Component that UnityView.SyncViewer adds to a view's game object to hold its UIElement.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Nornerio.UI.Unity
{
    public class UIElementViewer : MonoBehaviour
    {
        public UIElement UIElement;
    }
}
