/*
 * Drives the manual update status label. The controller subscribes to UpdateVersionTopic, maps
 * each update status and download size to a text, a waiting flag and an optional click action, and
 * publishes the result as a model. The view then applies that model to a text, a button, an
 * underline and a waiting indicator. Only statuses that need the player's decision get the
 * UpdateView.Confirm action, and that action is what makes the label clickable. The whole widget
 * is hidden whenever manual checking is not allowed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Components;
using Components.Network;
using Components.Topic;
using Components.TopicModel;
using Components.Update;
using Components.UI;
using Nornerio.Bamboo.PubSub;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Update
{
    public class ManualUpdateCtrler : ATopicApp
    {
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return App.Topics.Subscribe<UpdateVersionTopic>(x =>
                {
                    HandleStatusChange(x.status, x.downloadSize);
                });
        }

        /// <summary>
        /// Several statuses share one text through case fall-through. A status not listed in any
        /// case leaves content null, and the label then reads "()".
        /// </summary>
        void HandleStatusChange(UpdateController.StatusType status, long downloadSize)
        {
            string content = null;
            bool isAutoStatus = false;
            Action a = null;
            switch (status)
            {
                case UpdateController.StatusType.Null:
                case UpdateController.StatusType.ToPullConfig:
                case UpdateController.StatusType.PullingConfig:
                    content = "检查更新中"; 
                    isAutoStatus = true;
                    break;
                case UpdateController.StatusType.ToDownloadPatch:
                    // A size of zero shows a waiting text with no button. Any other size shows the
                    // size and offers the confirm action. The package download case below works
                    // the same way.
                    if (downloadSize == 0)
                    {
                        content = "获取更新包中";
                        isAutoStatus = true;
                    }
                    else
                    {
                        content = "下载更新包 " + Downloader.FriendlySize(downloadSize);
                        a = UpdateView.Confirm;
                    }
                    break;
                case UpdateController.StatusType.DownloadingPatch:
                    content = "下载更新包中";
                    isAutoStatus = true;
                    break;
                case UpdateController.StatusType.ToPatch:
                case UpdateController.StatusType.Patching:
                    content = "准备安装包中"; 
                    isAutoStatus = true;
                    break;
                case UpdateController.StatusType.ToDownloadPkg:
                    if (downloadSize == 0)
                    {
                        content = "获取安装包中";
                        isAutoStatus = true;
                    }
                    else
                    {
                        content = "下载安装包 " + Downloader.FriendlySize(downloadSize);
                        a = UpdateView.Confirm;
                    }
                    break;
                case UpdateController.StatusType.DownloadingPkg:
                    content = "下载安装包中";
                    isAutoStatus = true;
                    break;
                case UpdateController.StatusType.ToInstall:
                    // The confirm action is offered only while the Home scene is loaded; in any
                    // other scene the text is shown without a click action.
                    if (SceneLoader.Instance.NowSceneName == SceneType.Home)
                    {
                        content = "立即重启游戏，安装更新";
                        a = UpdateView.Confirm;
                    }
                    else
                    {
                        content = "重启游戏后，自动安装更新";
                    }
                    break;
                case UpdateController.StatusType.NoNewVersion:
                    content = "已是最新版本"; break;
                case UpdateController.StatusType.ToOpenUrl: 
                    content = FeatureConfig.IsApple ? "去苹果商店更新" : "去浏览器更新";
                    a = UpdateView.Confirm;
                    break;
                case UpdateController.StatusType.NoConfig: 
                    content = "无可用更新"; break;
                case UpdateController.StatusType.DownloadPatchErr:
                case UpdateController.StatusType.PatchFail:
                case UpdateController.StatusType.PkgUrlEmpty:
                case UpdateController.StatusType.DownloadPkgErr: 
                    content = "更新失败，请联系客服"; break;
                default: break;
            }

            // isShow is read on every status change, so a change in IsAllowManualCheck only takes
            // effect when the next update status arrives.
            PublishViewModel(
                new ManualUpdateView.Model()
                {
                    isShow = App.VersionUpdate.IsAllowManualCheck,
                    isWaiting = isAutoStatus,
                    content = "(" + content + ")",
                    onClick = a
                });
        }
    }

    public class ManualUpdateView : ModelingView<ManualUpdateView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool isShow;
            public bool isWaiting;
            public string content;
            public Action onClick;
            /// <summary>
            /// A model is clickable exactly when it carries an action, so the color, interactable
            /// state and underline all follow from onClick.
            /// </summary>
            public bool isClickable => onClick != null;
        }

        [SerializeField] Color normalColor;
        [SerializeField] Color clickableColor;
        [SerializeField] Text Content;
        [SerializeField] FlagView btn;
        [SerializeField] GameObject underlineObj;
        [SerializeField] GameObject waitingObj;

        [SerializeField] private RectTransform forceRebuildLayout;

        /// <summary>
        /// A hidden model returns early, so the text, listener and indicators keep their previous
        /// state until a visible model arrives.
        /// </summary>
        public override Task UpdateView(Model model)
        {
            if (!model.isShow)
            {
                gameObject.SetActive(false);
                return Task.CompletedTask;
            }

            gameObject.SetActive(true);
            Content.text = model.content;
            Content.color = model.isClickable ? clickableColor : normalColor;
            btn.btn.interactable = model.isClickable;
            // The listener is replaced on each update rather than added, so a click runs only the
            // action of the latest model.
            btn.SetSingleListener(() =>
            {
                model.onClick?.Invoke();
            });
            underlineObj.SetActive(model.isClickable);
            waitingObj.SetActive(model.isWaiting);
            RebuildLayout(forceRebuildLayout);
            return Task.CompletedTask;
        }

        private static void RebuildLayout(RectTransform target)
        {
            var rts = target.GetComponentsInChildren<RectTransform>();
            // GetComponentsInChildren lists parents before their children, so reversing the list
            // rebuilds nested layout elements before the ones that contain them. Only transforms
            // that carry a layout controller are rebuilt.
            Array.Reverse(rts);
            foreach (var rt in rts)
            {
                if (rt.GetComponent<ILayoutController>() != null)
                {
                    LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
                }
            }
        }
    }
}
