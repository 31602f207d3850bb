/*
 * Shows the flag views that match a list of flag data. Every view is hidden first, and a
 * flag-to-view dictionary is built on the first call and reused afterwards. Each entry is then
 * routed to its view by flag.
 */
using System.Collections.Generic;
using System.Linq;
using Components.Balance;
using Nornerio.ClojureTool;
using UnityEngine;

namespace Components.PerspectiveBalance
{
    public class PlayerFlagDataViewManager : MonoBehaviour
    {
        [SerializeField]
        private List<PlayerFlagDataView> flagViews;

        private Dictionary<PlayerFlag, PlayerFlagDataView> flagViewDict;

        public void Show(List<PlayerFlagData> flagDatas)
        {
            // Hiding all views first stops flags that are absent from this call's list from
            // staying visible from a previous call.
            flagViews.ForEach(x => x.Hide());

            if (flagViewDict == null)
            {
                flagViewDict = new Dictionary<PlayerFlag, PlayerFlagDataView>();
                // When two views share a flag, the later one replaces the earlier in the
                // dictionary, so only it receives data.
                flagViews.ForEach(flagView => flagViewDict[flagView.flag] = flagView);
            }

            // A null list leaves every view hidden.
            if (flagDatas != null)
            {
                foreach (var flagData in flagDatas)
                {
                    // 查找对应显隐条件的View
                    if (!flagViewDict.Keys.Contains(flagData.flag))
                    {
                        // After this error the missing flag is skipped and the remaining flags
                        // are still shown.
                        DebugWrapper.LogErrorFormat("配置错误：没有找到类型为 {0} 的配置项, 请将对应的View加到配置项中。", flagData.flag);
                        continue;
                    }

                    // 显示
                    flagViewDict[flagData.flag].Show(flagData);
                }
            }
        }
    }
}
