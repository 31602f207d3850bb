/*
 * Replaces the Renderer's material array with the set configured for the current bet level. When
 * no entry matches, it uses the entry configured for Undefined instead.
 */
using System.Linq;
using Components.EditorExtension;
using Components.TopicApp.BetLevelApp;
using UnityEngine;

namespace Components.Table.Scripts.BetLevelTool
{
    public class MaterialByBetLevel : ABetLevelSwitcher
    {
        [System.Serializable]
        public class MaterialConfig
        {
            public BetLevel BetLevel;
            public Material[] Materials;
        }

        private Renderer meshRenderer;

        [SerializeField]
        [ShowAs("各级材质")]
        private MaterialConfig[] configs;


        protected override void RefreshView(BetLevel target)
        {
            // The first config whose level matches wins. If none matches, the first Undefined
            // entry acts as the default, and with neither the renderer is left unchanged.
            var config = configs.FirstOrDefault(c => c.BetLevel == target)
                         ?? configs.FirstOrDefault(c => c.BetLevel == BetLevel.Undefined);
            if (config == null)
                return;
            // The Renderer is looked up on the first refresh that finds a config and is then
            // cached. If the object has no Renderer, every refresh returns here without changing
            // anything.
            if (meshRenderer == null)
            {
                meshRenderer = GetComponent<Renderer>();
            }

            if (meshRenderer == null)
            {
                return;
            }

            meshRenderer.materials = config.Materials;
        }
    }
}
