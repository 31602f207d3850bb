/*
 * Controls the account-binding settings panel by pushing BindThirdView models. Show offers phone,
 * WeChat and Apple binding according to the app config and platform flags. A WeChat click runs
 * CheckBindState, which asks the service whether the account is bound. If it is, the unbind page
 * is pushed and its button runs Unbind; otherwise Bind runs. Remote steps run under a Waiting
 * overlay that is cleared both on completion and in the catch blocks, and errors are shown in a
 * message box. In the editor, IsBound alternates its answer, and Bind and Unbind succeed without
 * contacting the service.
 */
using System;
using System.Threading.Tasks;
using Components.Enter;
using Components.Topic.ActionTopic;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.API.OAuth;
using Zalnotia;

namespace Components.BindThirdSetting
{
    public class BindThirdCtrler : SubCtrler
    {
        public PhoneNumber.BindPhoneNumberCtrler BindPhoneNumberCtrler;

        /// <summary>
        /// Editor-only flag that IsBound flips on every call.
        /// </summary>
        bool testIsBound;

        bool IsShowPhone()
        {
            return App.database.gameConfig.App.AppDeliveryConfig.CanBindPhone;
        }

        bool IsShowWeChat()
        {
            // WeChat needs a mobile platform or the editor as well as the config flag; Apple
            // depends only on the platform.
            return (FeatureConfig.IsMobile || FeatureConfig.IsInEditor)
                && App.database.gameConfig.App.AppDeliveryConfig.CanBindWeChat;
        }

        bool IsShowApple()
        {
            return FeatureConfig.IsApple || FeatureConfig.IsInEditor;
        }

        /// <summary>
        /// True when at least one of the three channels would be shown.
        /// </summary>
        public bool AnyValidBindChannel()
        {
            return IsShowPhone() || IsShowWeChat() || IsShowApple();
        }

        public void Show()
        {
            // The delete-account option is offered only while App.database.isInHome is set.
            PushToView(new BindThirdView.Model
            {
                isShow = true,
                isShowPhone = IsShowPhone(),
                isShowWeChat = IsShowWeChat(),
                isShowApple = IsShowApple(),
                isShowDelete = App.database.isInHome,
                pageType = BindThirdView.PageType.ChooseBindChannel,
                onClickBindPhone = async () =>
                {
                    // Phone binding is handed to its own controller, and the panel hides only
                    // after that Show completes.
                    ReportClickBindChannel(ThirdOauthType.PhoneNumber);
                    await BindPhoneNumberCtrler.Show(null, null);
                    Hide();
                },
                onClickBindWeChat = async () =>
                {
                    await CheckBindState(ThirdOauthType.WeChat);
                },
                onClickDeleteAccount = () =>
                {
                    // The panel hides before the delete-account click is reported.
                    Hide();
                    Components.Topic.ActionTopic.ClickId.ClickSettingDeleteAccount.Report();
                },
            });
        }

        async Task CheckBindState(ThirdOauthType type)
        {
            try
            {
                // The click is reported before the query, so it is recorded even if the query
                // fails.
                ReportClickBindChannel(type);
                Waiting.CreateInstance("正在查询绑定状态...");
                var isBound = await IsBound(type);
                // The overlay is cleared before either branch, since both push their own UI.
                Waiting.ClearInstance();
                if (isBound)
                {
                    AskUnbind(type);
                }
                else
                {
                    // Bind has no catch of its own, so its exceptions land in the catch below,
                    // which clears the Waiting overlay.
                    await Bind(type);
                }
            }
            catch (System.Exception e)
            {
                Waiting.ClearInstance();
                MessageBox.ShowMessage(Components.ExceptionTrack.ExceptionFormatter.ToUserFriendlyString(e));
            }
        }

        async Task<bool> IsBound(ThirdOauthType type)
        {
            if (FeatureConfig.IsInEditor)
            {
                // Example: testIsBound starts false, so the first editor click returns true and
                // shows the unbind page. The next click returns false and goes to Bind.
                testIsBound = !testIsBound;
                return testIsBound;
            }
            var userName = App.database.CurrentUsername;
            var oauthType = type;
            // A user token is fetched for each query.
            var token = await App.dataUpdater.GetUserTokenAsync();
            var isBoundResult = await ThirdServiceComm.IsBindThird(userName, oauthType, token);
            return isBoundResult.IsBound;
        }

        async Task Bind(ThirdOauthType type)
        {
            // The choose-channel panel hides before the Waiting overlay appears and the remote
            // calls start.
            Hide();

            Waiting.CreateInstance("正在绑定...");
            BindResult result;
            if (FeatureConfig.IsInEditor)
            {
                result = new BindResult()
                {
                    IsBound = true
                };
            }
            else
            {
                var token = await App.dataUpdater.GetUserTokenAsync();
                // Binding needs both the user token and the third-party auth data for the chosen
                // channel.
                var oauthData = await BindThird.GetAuthDataAsync(type);
                result = await ThirdServiceComm.BindThird(token, oauthData);
            }
            Waiting.ClearInstance();

            if (result.IsBound)
            {
                // On success the panel reappears on the bind-success page; on failure only a
                // message box shows the service's error message.
                await PushToView(new BindThirdView.Model
                {
                    isShow = true,
                    pageType = BindThirdView.PageType.BindSuccess
                });
            }
            else
            {
                MessageBox.ShowMessage("绑定失败：" + result.ErrorMessage);
            }
        }

        void AskUnbind(ThirdOauthType type)
        {
            // The unbind page model sets only onUnbind, and every other field keeps its default.
            PushToView(new BindThirdView.Model
            {
                isShow = true,
                pageType = BindThirdView.PageType.Unbind,
                onUnbind = async () =>
                {
                    await Unbind(type);
                }
            });
        }

        async Task Unbind(ThirdOauthType type)
        {
            try
            {
                Hide();

                // The unbind attempt is reported before the token or auth data are requested.
                App.uniReport.Report(new[] { "UnbindThird", type.ToString() }, 0f);

                Waiting.CreateInstance("正在解绑...");
                UnbindResult result;
                if (FeatureConfig.IsInEditor)
                {
                    result = new UnbindResult()
                    {
                        Result = true
                    };
                }
                else
                {
                    var token = await App.dataUpdater.GetUserTokenAsync();
                    var oauthData = await BindThird.GetAuthDataAsync(type);
                    // Like Bind, unbinding gathers the user token and the third-party auth data
                    // for the channel.
                    result = await ThirdServiceComm.UnbindThird(token, oauthData);
                }
                Waiting.ClearInstance();
                if (result.Result)
                {
                    MessageBox.ShowMessage("解绑成功!");
                }
                else
                {
                    MessageBox.ShowMessage("解绑失败：" + result.ErrorMessage);
                }
            }
            catch (System.Exception e)
            {
                Waiting.ClearInstance();
                MessageBox.ShowMessage(Components.ExceptionTrack.ExceptionFormatter.ToUserFriendlyString(e));
            }
        }

        void Hide()
        {
            // A model with isShow false makes the view deactivate itself.
            PushToView(new BindThirdView.Model
            {
                isShow = false
            });
        }

        void ReportClickBindChannel(ThirdOauthType type)
        {
            // Sends the bind-channel click event tagged with the channel's enum name.
            ClickId.ClickSettingBind.Report(new Tuple<Edn, Edn>(
                Edn.Kw("bind", "channel"),
                Edn.NewEString(type.ToString()))
            );
        }
    }
}
