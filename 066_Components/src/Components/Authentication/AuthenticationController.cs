/*
 * Gates a first login behind a per-device phone verification and reports the state of the
 * two-factor item when it is used. Init must supply the pub/subs, data center and scene controller
 * before SubscribeTopic's handlers run. One handler reacts to a used property carrying the
 * two-factor item by showing messages, and opens the bind-phone flow when the switch is on but no
 * phone is bound. The other publishes a successful TwoFactorAuthTopic, either at once or after the
 * verification hyperlink completes. A per-user archived flag under the IsAuthOnDeceive key records
 * that this device passed, and ResetAuthOnDeceive clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;
using Components.GlobalScene;
using Components.Prop;
using Components.Topic;
using Components.DataCenter;
using Components.UserStoreInfo;
using UniRx;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.StoredItem.Extends.Authentication;

namespace Components.Authentication
{
    public class AuthenticationController : SubCtrler
    {
        private IPub _ctrlPubSub;
        private PubSub _viewPubSub;
        private GlobalDataCenter _database;
        private GlobalSceneController _globalSceneController;

        /// <summary>
        /// Returns this so construction can be chained; both handlers read these fields.
        /// </summary>
        public AuthenticationController Init(IPub ctrlPubSub,PubSub viewPubSub, GlobalDataCenter dataCenter,GlobalSceneController globalSceneController)
        {
            _ctrlPubSub = ctrlPubSub;
            _viewPubSub = viewPubSub;
            _database = dataCenter;
            _globalSceneController = globalSceneController;
            return this;
        }

        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<UsePropertyEvent>(Handle);
            yield return topics.Subscribe<LoginSuccessTopic>(Handle);
        }

        async void Handle(UsePropertyEvent topic)
        {
            // Maps each reward to its first valid two-factor store and keeps the first reward's
            // result; with no rewards, or a result that is not a UserAuthenticationItemSeed, the
            // event is ignored.
            var hitemSeed = topic.UseEffect.PropUsed.rewards.Select(r => r.GetFirstValidStore(Nornerio.CoreData.StoredItem.StoredItemType.twoFactorAuthentication)).FirstOrDefault() as UserAuthenticationItemSeed;
            if (hitemSeed == null)
            {
                return;
            }
            if (hitemSeed.IsOn)
            {
                if (!await App.dataUpdater.IsUserBoundPhoneNumberAsync())
                {
                    TextHyperlinkView.ShowMsg("验证功能已开启，请绑定手机正常使用。", _viewPubSub);
                    // The first callback runs when binding succeeds and the second when it does
                    // not; each only shows a message.
                    await _globalSceneController.BindPhoneCtrler.Show(() =>
                    {
                        TextHyperlinkView.ShowMsg("验证功能可正常使用！", _viewPubSub);
                        return Task.CompletedTask;
                    }, () =>
                    {
                        TextHyperlinkView.ShowMsg("手机未绑定，验证功能无法启用！", _viewPubSub);
                    });
                }
                else
                {
                    TextHyperlinkView.ShowMsg("验证功能已开启！", _viewPubSub);
                }
            }
            else
            {
                TextHyperlinkView.ShowMsg("验证功能已关闭！", _viewPubSub);
            }
        }

        private void PublishAuthSuccessTopic(string userName)
        {
            _ctrlPubSub.Publish(new TwoFactorAuthTopic()
            {
                IsSuccess = true,
                UserName = userName,
            });
        }

        async void Handle(LoginSuccessTopic topic)
        {
            // 当不是第一次登录环境时则不进行验证
            if (!topic.IsUserFirstLogin)
            {
                return;
            }

            // Starts as passed, so users with no bound phone, or with the switch off or missing,
            // get through without a prompt.
            var isAuthPassed = true;
            if (await App.dataUpdater.IsUserBoundPhoneNumberAsync())
            {
                var authenticationFlag = _database.UserInfo.GetValidAuthenticationRight(_database)
                    ?.Seed as UserAuthenticationItemSeed;
                // 仅当验证开关开启时才检查本设备是否已验证，否则一律直接通过验证。
                if (authenticationFlag != null && authenticationFlag.IsOn)
                {
                    // Reads the flag for the current user with a default of false, so a user with
                    // the switch on who never verified here is sent to the prompt.
                    isAuthPassed = Common.PlayerArchiveHelper.instance().GetGlobalValue<bool>(App.database.CurrentUsername, IsAuthOnDeceive, false);
                }
            }

            if (isAuthPassed)
            {
                PublishAuthSuccessTopic(topic.NewUsername);
                return;
            }
            
            await App.openerHub.OpenAsync<AuthenticationHyperlink>(new AuthenticationHyperlink()
            {
                Message = "检测到当前登录环境为新设备，请您完成手机验证。",
                ButtonMessage = "验证",
                CompleteAction = () =>
                {
                    // Marks the user as verified so later first-login checks pass, then publishes
                    // success with the topic's new username.
                    Common.PlayerArchiveHelper.instance().SetGlobalValue(App.database.CurrentUsername, IsAuthOnDeceive, true);
                    PublishAuthSuccessTopic(topic.NewUsername);
                },
            });
        }

        /// <summary>
        /// The key resolves to "AuthenticationController.IsAuthOnDeceive" and is stored per
        /// username.
        /// </summary>
        private const string IsAuthOnDeceive = nameof(AuthenticationController) + "." + nameof(IsAuthOnDeceive);
        /// <summary>
        /// Setting the flag back to false makes the next first login with the switch on ask for
        /// verification again.
        /// </summary>
        public static void ResetAuthOnDeceive()
        {
            Common.PlayerArchiveHelper.instance().SetGlobalValue(App.database.CurrentUsername, IsAuthOnDeceive, false);
        }
    }
}
