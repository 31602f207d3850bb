/*
 * Defines the serializable data shapes stored in the GameConfig asset. A shared base holds name,
 * sign and version. The app-level config holds the current product and channel plus a per-product
 * array of SubAppConfig, each with per-channel AppDeliveryConfig entries. Per-game items carry
 * name/value private settings. App.AppDeliveryConfig resolves through FeatureConfig.AppType to a
 * SubAppConfig, then through the serialized channel to the matching delivery entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameBase;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;
using Components;
using Components.EditorExtension;

namespace Common
{
    // 存放产品及各个玩法的共有属性
    partial class GameConfig
    {
        /// <summary>
        /// Plain name/value pair, used by ConfigItem.privateConfig and
        /// AppDeliveryConfig.CustomConfigs.
        /// </summary>
        [Serializable]
        public class PrivateConfig
        {
            public string name;
            public string value;
        }
        [Serializable]
        public class ConfigBase
        {
            /// <summary>
            /// Keeps values that were serialized under the field name "GameName" loading into this
            /// field.
            /// </summary>
            [FormerlySerializedAs("GameName")]
            [SerializeField]
            [ShowAs("名称")]
            protected string gameName;
            [ShowAs("标识")]
            public string GameSign;
            [ShowAs("版本号")]
            public string Version;

            /// <summary>
            /// For the LTDDZ product the display name drops the keyword prefix; for other products
            /// it is the raw stored name.
            /// </summary>
            public virtual string GameName => FeatureConfig.AppType != AppType.LTDDZ ? this.gameName : ShortGameName;
            /// <summary>
            /// Drops the first two characters and lowercases the rest, e.g. "XYPdk" becomes "pdk".
            /// A sign shorter than two characters makes Substring throw.
            /// </summary>
            public string UpdateSign => GameSign.Substring(2).ToLower();

            /// <summary>
            /// Strips FeatureConfig.Keyword when the name starts with it. For example, with keyword
            /// "Gold", "GoldRummy" becomes "Rummy", and a name without the prefix is returned
            /// unchanged.
            /// </summary>
            public string ShortGameName => gameName.StartsWith(FeatureConfig.Keyword) ? gameName.Substring(FeatureConfig.Keyword.Length) : gameName;
        }

        [Serializable]
        public class AppConfig : ConfigBase
        {
            // 当前产品
            [ShowAs("当前产品")]
            [SerializeField]
            private AppType appType;
            public AppType AppType => appType;

            // 当前渠道
            [ShowAs("当前渠道")]
            [SerializeField]
            AppDeliveryChannel appDeliveryChannel;

            /// <summary>
            /// Slots are labelled by AppType, because lookups index this array by the enum's
            /// integer value.
            /// </summary>
            [Header("各产品配置")][ArrayLabel(typeof(AppType))]
            [SerializeField]
            SubAppConfig[] subAppConfigs;
            /// <summary>
            /// Indexes by (int)appType, so array order must follow the AppType values. A value past
            /// the array end throws IndexOutOfRangeException.
            /// </summary>
            public SubAppConfig GetSubAppConfig(AppType appType) => subAppConfigs[(int)appType];
            /// <summary>
            /// Chooses the sub-config by FeatureConfig.AppType, not by the serialized appType field
            /// above.
            /// </summary>
            public SubAppConfig SubConfig => GetSubAppConfig(FeatureConfig.AppType);

            [Tooltip("提示用户更新版本时的新版本内容介绍")]
            [ShowAs("更新提示")]
            public string UpdateTips;
            [Tooltip("提示用户更新补丁版本时的内容介绍")]
            [ShowAs("补丁包更新提示")]
            public string PatchUpdateTips;
            /// <summary>
            /// The app's display name comes from the current product's sub-config rather than the
            /// inherited gameName field.
            /// </summary>
            public override string GameName => SubConfig.appName;

            [Header("Android支持热更的起始版本号")]
            [Tooltip("热更方案不支持更新android层的内容(jar包/Manifest.xml配置等)，如有变动，需更新为新的版本号")]
            [ShowAs("热更版本号")]
            public string HotUpdateVersion;

            [ShowAs("Logo图集")]
            public UnityEngine.U2D.SpriteAtlas LogoAtlas;
            public AppDeliveryChannel AppDeliveryChannel => this.appDeliveryChannel;
            /// <summary>
            /// Null when the current product has no delivery entry for the serialized channel.
            /// </summary>
            public AppDeliveryConfig AppDeliveryConfig => this.SubConfig.GetDeliveryConfig(this.AppDeliveryChannel);
        }

        [Serializable]
        public class SubAppConfig
        {
            public AppType appType;
            public string appName = "黄金岛";

            [Header("不同分发渠道下的配置")]
            [SerializeField]
            AppDeliveryConfig[] deliveryConfigs;
            /// <summary>
            /// Returns the first entry for the channel, so a duplicate channel entry is never
            /// reached; returns null when none match.
            /// </summary>
            public AppDeliveryConfig GetDeliveryConfig(AppDeliveryChannel channel) {return this.deliveryConfigs.FirstOrDefault(d => d.Channel == channel);}
            [ShowAs("用户协议")]
            public PrivacyPolicy privacyPolicies;
            [ShowAs("是否显示「更多玩法」入口")]
            public bool showMoreGameEntry;
        }

        [Serializable]
        public class PrivacyPolicy
        {
            [ShowAs("用户协议链接")]
            public string UserAgreementUrl;
            [ShowAs("隐私协议链接")]
            public string PrivacyPolicyUrl;
            [ShowAs("协议内容版本号")]
            public string Version;
        }
        [Serializable]
        public class ConfigItem : ConfigBase
        {
            public int RoomPlayerCount;
            public string HelpUrl;
            public List<PrivateConfig> privateConfig;
            /// <summary>
            /// Returns the value of the first entry with this name, or null when there is none.
            /// </summary>
            public string getPrivateConfigValue(string name) {
                var c = privateConfig.Find(x => x.name == name);
                    if (c == null) {
                        return null;
                }
                return c.value;
            }
        }
    }
}
