/*
 * Puts the material mapped to the item's id, or the config default when the id is missing or the
 * model is null, on every configured mesh renderer.
 */
using Components.Attributes;
using Nornerio.CoreData.StoredItem;
using Components.GamePropsStore.Scripts.View;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.Bamboo.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class StoredItemMaterialView : StoredItemView
    {
        [SerializeField] private StoredItemMaterialConfig config;
        [SerializeField] private MeshRenderer[] meshRenderers;

        public override void UpdateModel(UserSimpleItemSeed model)
        {
            // Without a config or any renderers, the call does nothing.
            if (config == null || meshRenderers.IsNullOrEmpty())
            {
                return;
            }

            Material material;
            if (model != null)
            {
                config.TryGetValue(model.Id, out material);
                if (material == null)
                {
                    material = config.Default;
                }
            }
            else
            {
                material = config.Default;
            }

            foreach (var meshRenderer in meshRenderers)
            {
                // Null entries in the array are skipped, and a renderer is assigned only when its
                // material differs from the chosen one.
                if (meshRenderer != null && meshRenderer.material != material)
                {
                    meshRenderer.material = material;
                }
            }
        }
    }
}
