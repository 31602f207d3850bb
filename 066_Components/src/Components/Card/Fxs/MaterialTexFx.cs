/*
 * Swaps the texture on the renderer's first material between an active and an inactive texture,
 * through shared materials cached under cacheGroup.
 */
using UnityEngine;

namespace Components.Card.Fxs
{
    public class MaterialTexFx : FxBase
    {
        [SerializeField] private string textureProp = "_BaseMap";

        [SerializeField] private Texture inactiveTexture;
        [SerializeField] private Texture activeTexture;

        [SerializeField] private string cacheGroup;
        [SerializeField] private string cacheKey;
        
        private int PropId => Shader.PropertyToID(textureProp);
        

        protected override void Switch(bool active)
        {
            var toSetTex = active? activeTexture: inactiveTexture;

            // The key gains the state, so cacheKey "card" becomes "card-True" or "card-False" and
            // each state has its own cached material.
            _renderer.UpdateSharedMat(0,cacheGroup,$"{cacheKey}-{active}", PropId, toSetTex);
        }
        
        
    }
}
