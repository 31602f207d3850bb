/*
 * Shows a bubble at a seat for showTime seconds with the remaining count and pair count, or a
 * fixed short text when the total is zero.
 */
using Components;
using Components.UI;
using GameBase.EngineImport;
using UnityEngine;

namespace Common.GameModel.View {
    public class HostCountView : ModelingViewInTime<HostCountInfo> {
        [SerializeField]
        private BubbleViewHub view;
        [SerializeField]
        float showTime = 3;

        /// <summary>
        /// Placeholder {0} takes totalCount and {1} takes pairCount.
        /// </summary>
        public string sTxt = "剩 <color=yellow> {0}</color> 张主\n有 <color=yellow> {1}</color> 对";

        protected override void UpdateModel(HostCountInfo model, ref float timeTaken) {
            string s= model.totalCount == 0? "无主" : string.Format(sTxt, model.totalCount, model.pairCount);
            view.ShowBubble(model.index,s,showTime);
            return;
        }

    }
}
