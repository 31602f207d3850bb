/*
 * Debug helpers for the YingYongBao service: a topic app that shows the service's debug icon on
 * every app resume, and a test MonoBehaviour whose optional buttons start a login and print the
 * result.
 */
using System;
using System.Collections.Generic;
using Common;
using GameBase;
using Debug = UnityEngine.Debug;

namespace Components.YingYongBao
{
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    
    public class YingYongBaoDebugApp : Components.TopicModel.ATopicApp
    {
        protected override System.Collections.Generic.IEnumerable<IDisposable> SubscribeTopic(Nornerio.Bamboo.PubSub.PubSub topics)
        {
            // Only development builds delivered through the YingYongBao channel subscribe;
            // anywhere else the sequence is empty and nothing is registered.
            if (!FeatureConfig.IsDevelopmentProduct() || 
                App.database.gameConfig.App.AppDeliveryChannel != Common.AppDeliveryChannel.YingYongBao)
            {
                yield break;
            }
            yield return topics.Subscribe<Components.Topic.AppResumeTopic>(OnResume);
        } 

        private void OnResume()
        {
            YingYongBaoService.ShowDebugIcon();
        }
    }

    public class TestYingYongBao : UnityEngine.MonoBehaviour
    {
        public string seedId;
        public AppType appType;
        
        /// <summary>
        /// Each of these may be left unassigned; Start and Print check them before use.
        /// </summary>
        [Components.Attributes.AllowNoneAttribute]
        public UnityEngine.UI.Button loginWXBtn;
        [Components.Attributes.AllowNoneAttribute]
        public UnityEngine.UI.Button loginQQBtn;
        [Components.Attributes.AllowNoneAttribute]
        public UnityEngine.UI.Button purchaseBtn;
        [Components.Attributes.AllowNoneAttribute]
        public UnityEngine.UI.Text logText;
        
        private const string TAG = "#YSDKTest#";
        /// <summary>
        /// Holds the result of the last login started from loginWXBtn; its status is printed after
        /// it arrives.
        /// </summary>
        private YingYongBaoService.UserLoginResult userLoginResult;

        private void Start()
        {
            if (loginWXBtn)
            {
                loginWXBtn.onClick.AddListener(async () =>
                {
                    Print("Logining");
                    userLoginResult = await YingYongBaoService.Login();
                    Print(userLoginResult.status.ToString());
                });
            }

            if (loginQQBtn)
            {
                loginQQBtn.onClick.AddListener(async () =>
                {
                    Print("Logining");
                    await Task.CompletedTask;
                    throw new Exception("not support");
                });
            }
        }

        private void Print(string content)
        {
            // Output goes to logText when it is assigned, otherwise to a message box, so it is
            // visible either way.
            if (logText)
            {
                logText.text = content;
            }
            else
            {
                MessageBox.ShowMessage(content);
            }
        }
    }
}
