/*
 * Looks up the dynamic prefab for a model's show type, spawns it under this object, awaits its
 * effect, then disposes and destroys the instance.
 */
using System.Threading.Tasks;

using UnityEngine;

namespace Components.InteractiveProp.Scripts
{
    public class EffectShowHubView : ModelingView<EffectShowView.Model>
    {
        EffectShowTypeConfig configs => EffectShowTypeConfig.Instance;

        public override async Task UpdateView(EffectShowView.Model model)
        {
            EffectShowBaseView prefab = configs.GetItem(model.ShowType, false)?.dynamicEffectPrefab;
            // There is no fallback to the default item here, so a type without its own dynamic
            // prefab shows nothing.
            if (prefab == null)
            {
                return;
            }

            var view = Instantiate(prefab, transform);
            await view.UpdateView(model);
            view.Dispose();
            Destroy(view.gameObject);
        }
    }
}
