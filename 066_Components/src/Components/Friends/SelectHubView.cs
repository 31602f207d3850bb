/*
 * Shows or hides a popup from its model: when shown, the close flag is wired to the model's
 * onClose callback, and after waiting until the end of the frame the layout under rebuildLayout is
 * rebuilt immediately.
 */
using System;
using System.Threading.Tasks;
using Components.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Async;

namespace Components.Friends
{
    using Model = SelectHubView.Model;

    /// <summary>
    /// 创建游戏房间界面弹出框View
    /// </summary>
    public class SelectHubView : ModelingView<Model>
    {
        [SerializeField] private FlagView vClose;
        [SerializeField] private RectTransform rebuildLayout;

        public override async Task UpdateView(Model model)
        {
            // Active state follows isShow, and a hidden model skips the wiring and the layout
            // rebuild.
            gameObject.SetActive(model.isShow);

            if (model.isShow)
            {
                vClose.Show(model.onClose != null).SetSingleListener(() =>
                {
                    model.onClose.Invoke();
                });

                //异步那边微调布局，需等待
                await new WaitForEndOfFrame();

                LayoutRebuilder.ForceRebuildLayoutImmediate(rebuildLayout); //强制更新布局，防止测试模式下，动态修改默认值后界面显示异常            
            }
        }
        
        [Serializable]
        public class Model
        {
            public bool isShow = false;
            public Action onClose;
        }
    }
}
