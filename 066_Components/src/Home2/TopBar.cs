/*
 * Top bar of the home screen: UpdateView shows or hides the bar and the customer-service entry
 * from a partial model. A click on that entry publishes a click topic, reports an analytics event
 * and opens the customer-service chat in the in-app browser.
 */
using Components;
using Components.Browser;
using Components.DataCenter;
using Components.QA;
using Components.Topic;
using Common;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using ActionTopic = Components.Topic.ActionTopic;

namespace Home2
{
    public class TopBar : ModelingView<TopBar.Model>
    {
        [SerializeField] private Components.UI.FlagView customerService;

        // 聊天指南
        private const string MChatGuideUrl = "http://pay.chat-support.example/?platform=mobile";

        /// <summary>
        /// Only non-null fields are applied, so a caller can change one flag and leave the other as
        /// it is.
        /// </summary>
        public override Task UpdateView(TopBar.Model model)
        {
            if (model.IsShow != null)
            {
                gameObject.SetActive(model.IsShow.Value);
            }

            if (model.ShowCustomerService != null)
            {
                customerService.Show(model.ShowCustomerService.Value);
            }

            return Task.CompletedTask;
        }

        public async void OnCustomerServiceEntryClick()
        {
            App.Topics.Publish(ExtendGlobalDataCenter.BuildActionClickTopic(App.database, ActionTopic.ClickId.ClickCustomerService));

            //联系客服顶部按钮点击
            GA.Report(GADesigns.HomeTopbarContactCustomerService);

            await OnCustomerService();
        }

        /// <summary>
        /// Static so other screens can open the chat too; a failed URL fetch shows a server-error
        /// tip and logs the exception.
        /// </summary>
        public async static Task OnCustomerService()
        {
            string url = null;
            try
            {
                url = await QAWebComm.GetChatUrl(MChatGuideUrl);
            }
            catch (System.Exception e)
            {
                MessageBox.BadServerRespTips();
                DebugWrapper.LogExceptionWithExtraMessage(e, "获取联系客服url失败");
            }

            BrowserHelper.OpenURL(url, GameConfig.Instance().App.GameName + "客服助手", "返回游戏");
        }

        public struct Model
        {
            public bool? IsShow;
            public bool? ShowCustomerService;
        }
    }
}
