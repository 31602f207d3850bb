/*
 * Sets a color property on one material slot of the renderer to an active or inactive color. It
 * uses a property block when GPU instancing is supported, and a cached shared material otherwise.
 */
using UnityEngine;

namespace Components.Card.Fxs
{
    public class MaterialColorFx : FxBase
    {
        [SerializeField] private string colorProp = "_BaseColor";
        [SerializeField] private Color activeColor;
        [SerializeField] private Color inactiveColor = Color.clear;
        [SerializeField] private int materialIndex;
        [SerializeField] private bool rollbackWhenInactive = true;

        /// <summary>
        /// Recomputed from colorProp on each access.
        /// </summary>
        private int PropId => Shader.PropertyToID(colorProp);

        protected override void Switch(bool active)
        {
            var toSetColor = active? activeColor: inactiveColor;

            // With rollback on, the color present when activating is saved as inactiveColor, so
            // turning off restores it. If that color already equals activeColor, nothing is set or
            // saved.
            if (active && rollbackWhenInactive)
            {
                var now = GetNowColor(_renderer, materialIndex, PropId);
                if (now == activeColor)
                {
                    return;
                }
                inactiveColor = now;
            }
            
            if (FeatureConfig.IsSupportGPUInstancing())
            {
                _renderer.UpdatePropertyBlock(materialIndex, PropId, toSetColor);    
            }
            else
            {
                _renderer.UpdateSharedMat(materialIndex, "poker-fx", _renderer.name, PropId, toSetColor);
            }
        }

        private Color GetNowColor(Renderer renderer, int index, int prop)
        {
            
            if (FeatureConfig.IsSupportGPUInstancing())
            {
                var block = new MaterialPropertyBlock();
                renderer.GetPropertyBlock(block, index);
                if (!block.HasColor(prop))
                {
                    // When the block has no color yet, the current color counts as inactiveColor.
                    return inactiveColor;
                }
                return block.GetColor(prop);
            }
            else
            {
                return renderer.sharedMaterials[index].GetColor(prop);    
            }
            
        }
    }
}
