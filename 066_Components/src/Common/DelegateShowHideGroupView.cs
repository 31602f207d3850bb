/*
 * On each update, sets every object in views active or inactive to match the model's isShow. A
 * null views array is skipped.
 */
using UnityEngine;
using Components;

namespace Common
{
    /// <summary>
    /// 托管时候隐藏一大坨游戏体的组合视图
    /// </summary>
    public class DelegateShowHideGroupView : ModelingViewInTime<DelegateShowHideGroupView.Model>
    {
        public GameObject[] views;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            views?.ForEach(v => v.SetActive(model.isShow));
        }

        /// <summary>
        /// 模型
        /// </summary>
        public class Model
        {
            public bool isShow;
        }
    }
}
