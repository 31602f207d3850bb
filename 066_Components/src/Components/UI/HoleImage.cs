/*
 * An Image that, when StencilId is positive and no active Hole sits on the same object, renders
 * through a stencil material that skips pixels whose stencil value equals StencilId. It registers
 * with HoleUtilities while enabled so stencil changes can trigger a material rebuild.
 */
using UnityEngine;

namespace Components.UI
{
    public class HoleImage : UnityEngine.UI.Image
    {
        public int StencilId;
        public override Material GetModifiedMaterial(Material baseMaterial)
        {
            // return default material if we are not using stencil buffers
            Material result = baseMaterial;
            Hole hole = GetComponent<Hole>();
            if (StencilId > 0)
            {
                if (hole == null || !hole.IsActive())
                {
                    Material material = UnityEngine.UI.StencilMaterial.Add(result, StencilId, UnityEngine.Rendering.StencilOp.Keep, UnityEngine.Rendering.CompareFunction.NotEqual, UnityEngine.Rendering.ColorWriteMask.All, StencilId, 0);
                    // The previous stencil material is released before it is replaced, so the
                    // shared StencilMaterial entries do not pile up.
                    UnityEngine.UI.StencilMaterial.Remove(m_MaskMaterial);
                    m_MaskMaterial = material;
                    result = m_MaskMaterial;
                }
            }
            return result;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            HoleUtilities.RegisterHoleImage(this);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            HoleUtilities.UnregisterHoleImage(this);
        }
    }
}
