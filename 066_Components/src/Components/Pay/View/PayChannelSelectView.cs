/*
 * Lays out payment channel buttons for the supported choices, with a "more" toggle when they don't
 * all fit. Configs come from the inspector list merged with addressable config assets, built
 * lazily on the first Show. The addressable loader group lives until OnDestroy.
 */
using System;
using System.Linq;
using Nornerio.CoreData.Pay;
using Nornerio.CoreData.Prop;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace Components.Pay.View {
    public class PayChannelSelectView : MonoBehaviour {
        /// <summary>
        /// This is the number of slots in the main row, counting the "more" button when there is
        /// overflow.
        /// </summary>
        [SerializeField]
        private int maxShowCount = 3;

        [SerializeField]
        private PayChannelItemView channelBtnPrefab;

        [SerializeField]
        private Transform mainLayoutRoot;

        [SerializeField]
        private Transform moreLayoutRoot;

        [SerializeField]
        private PayChannelConfig[] channelConfigs;

        [SerializeField]
        private AssetReference[] dynamicConfigs;

        private bool _ignoreActiveCheck;

        private Components.Addressable.AddressableAssetLoaderGroup _group;

        [Serializable]
        public class PayChannelConfig {
            public PayChannel channel;
            public string showName;
            public Sprite logo;

            // runtime
            public BuyAppearance buyAppearance;
        }

        private System.Collections.Generic.Dictionary<PayChannel, PayChannelConfig> _configs;

        /// <summary>
        /// Inspector entries go in first. Dynamic assets then overwrite any entry for the same
        /// channel. An asset that fails to load is logged and skipped, and the rest still load.
        /// </summary>
        private System.Collections.Generic.Dictionary<PayChannel, PayChannelConfig> GetOrInitConfig() {
            if (_configs == null) {
                _configs = new System.Collections.Generic.Dictionary<PayChannel, PayChannelConfig>();
                _group = new Components.Addressable.AddressableAssetLoaderGroup();
                foreach (var payChannelConfig in channelConfigs) {
                    _configs[payChannelConfig.channel] = payChannelConfig;
                }
                foreach (var dyn in dynamicConfigs) {
                    try {
                        var dynCfg = _group.LoadAsset<PayChannelConfigData>(dyn);
                        if (dynCfg != null) {
                            foreach (var item in dynCfg.items) {
                                _configs[item.channel] = item;
                            }
                        }
                    } catch (Exception e) {
                        DebugWrapper.LogException(e);
                    }
                }
            }
            return _configs;
        }

        private void OnEnable() {
            _ignoreActiveCheck = true;
        }

        private void OnDestroy() {
            _group?.Dispose();
        }

        public void Show(BuyAppearance[] choices, Action<PayChannel> onSelect) {
            Clear();

            if (FeatureConfig.IsInEditor && !_ignoreActiveCheck && !gameObject.activeInHierarchy) {
                _ignoreActiveCheck = true;
            }

            // Choices without a config are dropped. The exception is a lone choice, which gets a
            // generic button with no logo so one channel is always payable.
            var supportedChannelConfig = choices
                    .Select(c => {
                        if (GetOrInitConfig().TryGetValue(c.PayChannel, out var item)) {
                            item.buyAppearance = c;
                            return item;
                        }

                        if (choices.Length == 1) {
                            return new PayChannelConfig { showName = "支    付", channel = c.PayChannel, buyAppearance = c};
                        }

                        return null;
                    })
                    .Where(cfg => cfg != null).ToArray();

            // One main slot is given up for the "more" button when there is overflow. With
            // maxShowCount 3 and 5 configs, 2 go in the main row, then "more", then 3 in the
            // panel. With 3 configs, all 3 go in the main row and no toggle appears.
            var showCnt = Mathf.Min(maxShowCount, supportedChannelConfig.Length);
            if (supportedChannelConfig.Length > showCnt) {
                showCnt--;
            }

            for (var i = 0; i < showCnt; i++) {
                var cfg = supportedChannelConfig[i];
                AddChannelBtn(cfg, mainLayoutRoot).OnClick(() => {
                    onSelect(cfg.channel);
                });
            }

            if (supportedChannelConfig.Length > showCnt) {
                // The "more" button has no channel or appearance. It only opens and closes the
                // panel.
                AddChannelBtn(new PayChannelConfig { showName = "更  多", }, mainLayoutRoot).OnClick(ToggleShowMore);
                for (var i = showCnt; i < supportedChannelConfig.Length; i++) {
                    var cfg = supportedChannelConfig[i];
                    AddChannelBtn(cfg, moreLayoutRoot).OnClick(() => {
                        onSelect(cfg.channel);
                    });
                }
            }
        }

        /// <summary>
        /// Clear also hides the "more" panel, so every Show starts with it closed.
        /// </summary>
        public void Clear() {
            mainLayoutRoot.DestroyChildren();
            moreLayoutRoot.DestroyChildren();
            moreLayoutRoot.gameObject.SetActive(false);
        }

        private void ToggleShowMore() {
            moreLayoutRoot.gameObject.SetActive(!moreLayoutRoot.gameObject.activeSelf);
        }

        private PayChannelItemView AddChannelBtn(PayChannelConfig config, Transform parent) {
            var go = Instantiate(channelBtnPrefab, parent);
            go.Show(config.showName, config.logo, config.buyAppearance);
            return go;
        }
    }
}
