/*
 * Shows its GameObject when the bet level is at or above showLevel, and uses the activeAtUndefined
 * flag when the level is Undefined.
 */
using Components.EditorExtension;
using Components.TopicApp.BetLevelApp;
using UnityEngine;

namespace Components.Table.Scripts.BetLevelTool
{
    public class ActiveByBetLevel : ABetLevelSwitcher
    {
        [SerializeField]
        [ShowAs("该级及以上都会显示")]
        private BetLevel showLevel;

        [SerializeField]
        private bool activeAtUndefined = true;

        protected override void RefreshView(BetLevel target)
        {
            // 大于等于showLevel时显示,未定义时由activeAtUndefined决定
            var active = target == BetLevel.Undefined
                ? activeAtUndefined
                : target >= showLevel;
            // SetActive is skipped when the state already matches. Any real toggle fires the base
            // OnEnable or OnDisable, which calls RefreshView again with
            // BetLevelMonitor.CurrentLevel.
            if (active != gameObject.activeSelf)
            {
                gameObject.SetActive(active);
            }
        }
    }
}
