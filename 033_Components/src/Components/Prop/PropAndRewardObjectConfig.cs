/*
 * Maps appearance strings to prefabs and builds display objects from props, rewards or raw
 * appearances. Each Create method first resolves an appearance. GenerateApprObject then
 * instantiates the body prefab and chains the shell, the level effect and the show-tag features
 * onto it, and the new object's Update method stores the data. Body prefabs are looked up in the
 * addressable provider set first, then in apprList, then fall back to apprUnknow. Database strings
 * are made comparable with local keys by stripping a known prefix or converting them with
 * ToEdnStyleString.
 */
using System.Linq;
using Nornerio.Bamboo;
using Nornerio.CoreData.Prop;
using UnityEngine;
using static ViewComponents.Runtime.Script.Ext.ExtUnity;

namespace Components.Prop
{
    [CreateAssetMenu(menuName = "NORNERIO/道具及奖励-外观配置", fileName = "PropAndRewardObjectConfig")]
    public class PropAndRewardObjectConfig : ScriptableObject
    {
        [Header("动态资源配置表")] [SerializeField] private Object addressableObjectProvider;
        private IApprProviderSet _addressableProvider;

        /// <summary>
        /// Parsed from the serialized object on first use and cached, so later lookups reuse the
        /// same provider set.
        /// </summary>
        private IApprProviderSet AddressableProvider =>
            _addressableProvider ??= addressableObjectProvider.ParseComponent<IApprProviderSet>();

        [SerializeField] private PropAppearanceLevelConfig appearanceLevelConfig;
        [SerializeField] private PropAppearanceShellShows appearanceShellShows;

        #region 自动构建坐骑

        /// <summary>
        /// appearance must not be null. The body always resolves to a provider, while a missing
        /// shell or effect prefab leaves that part out.
        /// </summary>
        private PropAndRewardObject GenerateApprObject(PropertyAppearance appearance, Transform parent = null, bool inWorldSpace = false)
            => GetApprPrefab(appearance.Body).Instantiate(parent, inWorldSpace).UpdateShell(GetShellPrefab(appearance.Shell), appearance)
                .UpdateAppearanceEffect(appearanceLevelConfig.GetEffectPrefab(appearance.Level))
                .UpdateFeatureAppearanceEffect(appearanceShellShows.GetPrefabs(appearance.ShowTags));


        public PropAndRewardObject CreateProp(Property prop, Transform parent = null, bool inWorldSpace = false)
        {
            // The appearance is built before UpdateProp runs, so the prefab is chosen from the
            // derived appearance and not from the raw one.
            return GenerateApprObject(prop.GetOrBuildAppearance(), parent, inWorldSpace).UpdateProp(prop);
        }

        public PropAndRewardObject CreateReward(PropertyReward reward, Transform parent = null,
            bool inWorldSpace = false)
        {
            return GenerateApprObject(reward.GetOrBuildAppearance(), parent, inWorldSpace).UpdateReward(reward);
        }

        public PropAndRewardObject CreateAppearance(PropertyAppearance appearance, Transform parent = null,
            bool inWorldSpace = false)
        {
            return GenerateApprObject(appearance, parent, inWorldSpace).UpdateAppearance(appearance);
        }

        #endregion

        [System.Serializable]
        public class ApprCfg : IApprProvider
        {
            public string appr;
            public PropAndRewardObject rewardItem;
            public string Appr => appr;
            public PropAndRewardObject Object => rewardItem;

            public PropAndRewardObject Instantiate(Transform parent, bool worldPositionStays = false)
                => UnityEngine.Object.Instantiate(Object, parent, worldPositionStays);
        }

        /// <summary>
        /// Fallback entry used when the body string is empty or matches nothing.
        /// </summary>
        public ApprCfg apprUnknow;
        public ApprCfg[] apprList;

        /// <summary>
        /// 获取预设（优先查找数据库配置表）
        /// </summary>
        public IApprProvider GetApprPrefab(string appr)
        {
            if (string.IsNullOrEmpty(appr)) return apprUnknow;
            // Example: "appearance.body/dice" becomes "dice". A string without that prefix goes
            // through ToEdnStyleString instead.
            var approDb = ToLocalCompatibleAppr(appr, "appearance.body/");
            // A match in the provider set wins over an entry with the same key in apprList.
            if (AddressableProvider.TryGet(approDb, out var apr))
            {
                return apr;
            }
            else return apprList.FirstOrDefault(c => string.Equals(c.appr, approDb)) ?? apprUnknow;
        }

        [System.Serializable]
        public class ShellApprCfg
        {
            public string shellAppr;
            public GameObject shell;
        }

        [SerializeField] public ShellApprCfg[] shellList;

        private GameObject GetShellPrefab(string shellAppr)
        {
            if (string.IsNullOrEmpty(shellAppr)) return null;
            // Returns null when nothing matches, which UpdateShell treats as no shell.
            return shellList.FirstOrDefault(i => Match(shellAppr, i.shellAppr, "appearance.shell/"))?.shell;
        }

        private static bool Match(string valueFromDB, string valueFromLocalConfig, string prefix)
        {
            return string.Equals(ToLocalCompatibleAppr(valueFromDB, prefix), valueFromLocalConfig);
        }

        private static string ToLocalCompatibleAppr(string valueFromDB, string prefix)
        {
            var output = string.Empty;
            // valueFromDB must not be null; both callers reject null or empty strings before
            // reaching this point.
            if (valueFromDB.StartsWith(prefix))
            {
                output = valueFromDB.Substring(prefix.Length);
            }
            else
                output = valueFromDB.ToEdnStyleString();

            return output;
        }
    }
}
