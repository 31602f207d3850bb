/*
 * Holds one distribution channel's settings: package name, app alias, allowed pay and login types,
 * social share targets, free-form key/value pairs and feature switches. The product config picks
 * one of these by channel through SubAppConfig.GetDeliveryConfig.
 */
using System;
using System.Linq;
using Nornerio.CoreData.Pay;
using Components;
using Components.EditorExtension;
using Components.UniShare.Config;

namespace Common
{
    /// <summary>
    /// 分发渠道配置（表现层）
    /// </summary>
    [Serializable]
    public class AppDeliveryConfig
    {
        [ShowAs("渠道")]
        public AppDeliveryChannel Channel;

        [ShowAs("App别名，空表示App名与产品名一致")]
        public string AppAlias;

        [ShowAs("包名")]
        public string PackageName;

        public Nornerio.CoreData.Pay.PayChannel[] ValidPayChannels;

        public LoginType[] ValidLoginTypes;
        public SocialConfig[] SocialConfig;

        public GameConfig.PrivateConfig[] CustomConfigs;
        public bool CanBindWeChat;
        public bool CanBindPhone;
        public bool ShowCustomerService = true;
        public bool ShowPrivacyPolicyInUnity = true;
        public bool NeedCheckRealname = true;
        public bool AutoRestorePendingPayment;
        public bool CanRestorePendingPayment;
        public bool HideAllGameHelpWebLinks;
        public bool HideAddressEntrance;

        /// <summary>
        /// True when at least one social config entry exists. It is also always true while running
        /// in the editor, so sharing UI can be tested there.
        /// </summary>
        public bool CanShareToAtLeastOnePlatform => SocialConfig.Any() || FeatureConfig.IsInEditor;

        public string GetCustomConfig(string key)
        {
            var cs = CustomConfigs;
            // Returns the value of the first entry whose name equals the key, so duplicate names
            // resolve to the earliest one. Returns null when CustomConfigs is null or when no
            // entry matches.
            return cs?.FirstOrDefault(c => c.name == key)?.value;
        }
    }
}
