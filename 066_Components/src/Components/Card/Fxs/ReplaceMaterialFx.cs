/*
 * Swaps one material slot of the renderer between an inactive and an active material asset. It can
 * first copy matching properties from the current material into the active one.
 */
using UnityEngine;

namespace Components.Card.Fxs
{
    public class ReplaceMaterialFx : FxBase
    {
        [SerializeField] private Material inactiveMaterial;
        [SerializeField] private Material activeMaterial;

        [SerializeField] private int materialIndex;
        
        [SerializeField] private bool copyPropsWhenActiving;

        protected override void Switch(bool active)
        {
            var mats = _renderer.sharedMaterials;
            var oriMat = mats[materialIndex];
            var toSetMat = active ? activeMaterial : inactiveMaterial;

            if (oriMat == toSetMat)
            {
                return;
            }
            if (active && copyPropsWhenActiving)
            {
                toSetMat.CopyMatchingPropertiesFromMaterial(oriMat);
            }

            // Renderer.sharedMaterials returns a copy of the array, so the edited array must be
            // assigned back.
            mats[materialIndex] = toSetMat;
            _renderer.sharedMaterials = mats;
        }
    }
}
