/*
 * Styles a card group effect. A stencil-writing renderer and the main renderer get materials keyed
 * by group id and layer, with the layer used as the stencil reference. The title text is shown
 * only when it is non-empty.
 */
using System;
using UnityEngine;

namespace Components.Card.Fxs
{
    public class CardGroupFx : FxBase
    {
        [SerializeField] private Renderer _stencilWriter;

        [SerializeField] private TextMesh _groupTitle;

        public void SetGroupProps(string groupId,int layer, Texture tex, Color color)
        {
            // The same group and layer reuse one cached material per renderer; for example,
            // groupId g1 with layer 2 gives the key g1-2.
            string cacheKey = $"{groupId}-{layer}";
            
            SetMaterialProperty(_stencilWriter, cacheKey, m =>
            {
                m.SetFloat("_Ref", layer);
            });
            
            SetMaterialProperty(_renderer, cacheKey,m =>
            {
                m.SetFloat("_StencilRef", layer);
                m.SetTexture("_BaseMap", tex);
                m.SetColor("_BaseColor", color);
            });
        }

        public void SetGroupTitle(string title)
        {
            _groupTitle.text = title;
            _groupTitle.gameObject.SetActive(!string.IsNullOrEmpty(title));
        }

        protected override void Switch(bool active)
        {
            gameObject.SetActive(active);
        }

        private void SetMaterialProperty(Renderer renderer,string cacheKey, Action<Material> setter)
        { 
            // Caches are split by renderer name. On a key miss, a new material is cloned from the
            // renderer's first shared material and then configured.
            renderer.SetSharedMat(0, MaterialCacheMgr.Get($"card-group-fx-{renderer.name}").GetCachedMat(cacheKey, () =>
            {
                var m = new Material(renderer.sharedMaterials[0]);
                setter(m);
                return m;
            }));
        }
    }
}
