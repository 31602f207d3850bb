/*
 * Chooses an addressable skybox asset for the bet level and passes it to a
 * StoredItemAddressableSkyboxConsumer. When no entry gives a reference, _defaultSkybox is used.
 */
using System.Linq;
using Components.Prop.View;
using Components.TopicApp.BetLevelApp;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Components.Table.Scripts.BetLevelTool
{
    public class SkyboxByBetLevel : ABetLevelSwitcher
    {
        [System.Serializable]
        private class BetLevelAndAsset
        {
            public BetLevel BetLevel;
            public AssetReference AssetReference;
        }

        [SerializeField]
        private BetLevelAndAsset[] _skyboxConfig;

        [SerializeField]
        private AssetReference _defaultSkybox;

        [SerializeField]
        private StoredItemAddressableSkyboxConsumer _skyboxConsumer;

        protected override void RefreshView(BetLevel target)
        {
            // _defaultSkybox is used both when no entry matches and when the first matching
            // entry's AssetReference is null.
            var reference = _skyboxConfig.FirstOrDefault(c => c.BetLevel == target)?.AssetReference ??
                            _defaultSkybox;
            // A reference with an empty AssetGUID counts as unset, so nothing reaches the consumer
            // and the current skybox stays as it is.
            if (reference != null && !string.IsNullOrEmpty(reference.AssetGUID))
            {
                _skyboxConsumer.ConsumeAsset(reference);
            }
        }
    }
}
