/*
 * Wraps an APrefabView component as an IUIEntity. The helpers rename its game object for debugging
 * and keep a UIElementViewer on it that points at the current UIElement.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

namespace Nornerio.UI.Unity
{
    public class UnityView : IUIEntity
    {
        public APrefabView Comp;

        [ExcludeFromCodeCoverage]
        public void SetDebugName(string info)
        {
            // Prefixes the component's type name; for example, a RuntimeResourceView given info 3
            // becomes RuntimeResourceView-3.
            Comp.name = $"{Comp.GetType().Name}-{info}";
        }

        [ExcludeFromCodeCoverage]
        public void SyncViewer(UIElement uiElement)
        {
            var viewer = Comp.GetComponent<UIElementViewer>();
            // Adds the viewer on the first call and reuses it afterwards, so this method never
            // adds a second one.
            if (viewer == null)
            {
                viewer = Comp.gameObject.AddComponent<UIElementViewer>();
            }

            viewer.UIElement = uiElement;
        }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return Comp.ToString();
        }
    }
}
