using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

namespace Components.UI
{
    /// <summary>
    /// A mask that writes StencilId where its graphic draws, so HoleImages with the same id are
    /// cut out there.
    /// </summary>
    public class Hole : Mask, IMaterialModifier
    {
        public int StencilId;
        private Material m_HoleMaterial;

        public Material GetModifiedMaterial(Material baseMaterial)
        {
            if (!MaskEnabled())
                return baseMaterial;
            // Always passes and replaces the stencil with StencilId; the graphic itself shows only
            // with showMaskGraphic.
            var material = StencilMaterial.Add(baseMaterial, StencilId, StencilOp.Replace, CompareFunction.Always,
                showMaskGraphic ? ColorWriteMask.All : 0);
            StencilMaterial.Remove(m_HoleMaterial);
            m_HoleMaterial = material;
            return m_HoleMaterial;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            HoleUtilities.RegisterHole(this);
            if (graphic != null)
                graphic.SetMaterialDirty();
            HoleUtilities.NotifyStencilStateChanged(this);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (graphic != null)
                graphic.SetMaterialDirty();
            StencilMaterial.Remove(m_HoleMaterial);
            m_HoleMaterial = null;
            HoleUtilities.NotifyStencilStateChanged(this);
        }
    }
}
