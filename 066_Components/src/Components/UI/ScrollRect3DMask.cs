using UnityEngine;

namespace Components.UI
{
    /// <summary>
    /// Clips the 3D renderers under it to a scroll view, which a UI mask cannot do: each renderer
    /// is shown only while the centre of its bounds lies inside the viewport.
    /// </summary>
    public class ScrollRect3DMask : MonoBehaviour
    {
        public void UpdateMask(Rect viewportInWorld)
        {
            foreach (var r in GetComponentsInChildren<Renderer>(true))
            {
                r.enabled = viewportInWorld.Contains(r.bounds.center);
            }
        }
    }
}
