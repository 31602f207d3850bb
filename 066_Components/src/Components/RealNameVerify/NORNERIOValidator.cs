/*
 * Implements the real-name validator. It shows a popup asking for a real name and an ID number,
 * sends them to the verification service together with the current user name, app type and
 * delivery channel, and returns the resulting status and message. Validate reopens the popup,
 * prefilled with the last entry and showing the last message, for as long as a result says
 * verification is still required. The popup callbacks and CancelValidate all finish the wait by
 * completing one shared TaskCompletionSource. When a request hits a network error, it is retried
 * in the background with growing delays until a response is not a network error.
 */
using System.Threading.Tasks;
using Components.HomeScene;
using Components.User;
using GameBase;
using Nornerio.Bamboo.UniReport;
using UnityEngine;

namespace Components.RealNameVerify
{
    [Unity.AutoRegister(bind: typeof(IValidator))]
    public class NORNERIOValidator : IValidator
    {
        private static string TAG => nameof(NORNERIOValidator);

        /// <summary>
        /// Base retry delay in milliseconds; the n-th retry waits n times this value, so 60 s, then
        /// 120 s, then 180 s.
        /// </summary>
        private const int RetryDelay = 60000;
        /// <summary>
        /// Replaced on each GetUserInput call; the callbacks read this field rather than a captured
        /// copy, so they complete whichever source is current.
        /// </summary>
        private TaskCompletionSource<RealNameVerifyView.Data> _userInputTcs;
        private const string PolicyNewsUrl = "http://www.nppa.gov.cn/nppa/contents/279/74483.shtml";

        /// <summary>
        /// Loops until a round returns mustVerify false; a cancelled round returns Canceled with a
        /// null message. When reason is null, the first prompt shows the formatted current status
        /// instead.
        /// </summary>
        async Task<(VerifyStatus, string)> IValidator.Validate(
            bool cancelable, VerifyStatus currentStatus, string reason)
        {
            var (result, inputData) = await ValidateInternal(cancelable, reason ?? VerifyStatusFormator.Format(currentStatus), null);

            // Each repeated round shows the previous result's message and refills the fields with
            // the previous input.
            while(result.mustVerify) {
                (result, inputData) = await ValidateInternal(cancelable, result.message, inputData);
            }
            return (result.status, result.message);
        }

        /// <summary>
        /// Runs one round: collect input, reject empty fields locally, otherwise call the service.
        /// It returns the input with the result so the caller can prefill the next round.
        /// </summary>
        private async Task<(VerifyResult, RealNameVerifyView.Data)> ValidateInternal(
            bool cancelable, string reason, RealNameVerifyView.Data prefillData)
        {
            var inputData = await GetUserInput(cancelable, reason, prefillData);

            // Null input means the popup was closed while cancel was allowed, or CancelValidate
            // ran.
            if (inputData == null) {
                return (new VerifyResult { status = VerifyStatus.Canceled }, null);
            }
            // An empty name or ID never reaches the server; mustVerify true makes Validate show
            // the popup again with this prompt.
            if (string.IsNullOrEmpty(inputData.realName) || string.IsNullOrEmpty(inputData.idNum)) 
            {
                return (new VerifyResult { mustVerify = true, message = "请输入信息"}, inputData);
            }

            var requestParams = new VerifyParams
            {
                userName = App.database.CurrentUsername,
                appType = FeatureConfig.AppType,
                deliveryChannel = App.database.gameConfig.App.AppDeliveryChannel,
                idNum = inputData.idNum,
                realName = inputData.realName
            };

            // The waiting overlay covers only the first request; the background retries below run
            // without it.
            Waiting.CreateInstance("正在进行实名认证...");
            var result = await RealNameVerifyComm.Verify(requestParams);
            Waiting.ClearInstance();
            
            if (result.isNetError)
            {
                App.uniReport.Report(new[] { "RealNameVerify", "VerifyNetError" });
                
                var errMsg = "";
                if (!string.IsNullOrEmpty(result.message)) 
                    errMsg = $"错误信息：{result.message}\n";
                MessageBox.ShowMessage($"{errMsg}正在后台进行认证。。");
                
                // The n-th retry waits n times RetryDelay (60 s, 120 s, 180 s…); the loop ends
                // only when a response is not a network error, so a network-error result is never
                // returned.
                var retryCount = 1;
                while (result.isNetError)
                {
                    await Task.Delay(RetryDelay * retryCount);
                    result = await RealNameVerifyComm.Verify(requestParams);
                    ++retryCount;
                }
            }

            return (result, inputData);
        }


        /// <summary>
        /// Queries the stored status for the logged-in user without showing any UI.
        /// </summary>
        async Task<VerifyResult> IValidator.Check()
        {
            var result = await RealNameVerifyComm.Check(new CheckParams
            {
                userName = App.database.CurrentUsername,
                appType = FeatureConfig.AppType, 
                deliveryChannel = App.database.gameConfig.App.AppDeliveryChannel
            });
            return result;
        }

        private async Task<RealNameVerifyView.Data> GetUserInput(
            bool cancelable, string errorMsg = null, RealNameVerifyView.Data prefillData = null)
        {
            RealNameVerifyView.Data data = null;
            // Only the name and ID are copied from the previous input into a fresh object for the
            // view.
            if (prefillData != null) {
                data = new RealNameVerifyView.Data {
                    realName = prefillData.realName,
                    idNum = prefillData.idNum
                };
            }

            _userInputTcs = new TaskCompletionSource<RealNameVerifyView.Data>();
            var view = PopupConfig.Instance.InstantiatePopup<RealNameVerifyView>();
            view.UpdateModel(new RealNameVerifyView.Model {
                onClose = async () => {
                    // Closing completes the wait only when cancel is allowed; otherwise the popup
                    // stays open and the quit confirmation appears over it.
                    if (cancelable) {
                        _userInputTcs.TrySetResult(null);
                    }
                    else {
                        await ShowQuitConfirmationBox();
                    }
                },
                onOpenPolicyNewsHyperlink = () => {
                    Application.OpenURL(PolicyNewsUrl);
                    App.uniReport.Report(new[] { "RealNameVerify", "ClickPolicyNewsHyperlink" });
                },
                onVerify = inputData => {
                    // TrySetResult ignores any later click once the source is already completed.
                    _userInputTcs.TrySetResult(inputData);
                    App.uniReport.Report(new[] { "RealNameVerify", "ClickVerify" });
                },
                onOpenCustomerService = async () => {
                    App.uniReport.Report(new[] { "RealNameVerify", "ClickCustomerService" });
                    await Home2.TopBar.OnCustomerService();
                },
                errorMsg = errorMsg,
                prefillData = data
            });

            // Waits for a verify click, an allowed close or CancelValidate; the view is destroyed
            // only after one of these.
            var userInput = await _userInputTcs.Task;

            Object.Destroy(view.gameObject);

            return userInput;
        }

        void IValidator.CancelValidate()
        {
            // Null-conditional because no popup may have been opened yet; completing with null
            // makes the pending round return Canceled.
            _userInputTcs?.TrySetResult(null);
        }

        private async Task ShowQuitConfirmationBox()
        {
            // The second button label stays empty unless the player is in the home scene.
            var quitText = App.database.isInHome ? "切换账号" : "";
            var result = await ConfirmationBox.ShowMessage(
                "根据相关法规要求，必须进行实名认证后才能继续游戏！", "退出游戏", quitText, true);

            // Ok quits the app. Cancel opens the login screen only in the home scene. In every
            // case the verify popup itself stays open.
            if (result == ConfirmationBox.ClickType.Ok)
            {
                App.uniReport.Report(new[] { "RealNameVerify", "QuitGame" });
                Common.AppController.Instance.genericQuit();
            }
            else if (result == ConfirmationBox.ClickType.Cancel)
            {
                App.uniReport.Report(new[] { "RealNameVerify", "SwitchUser" });
                if (!App.database.isInHome)
                {
                    return;
                }

                var loginController = ((HomeSceneController)App.controllerHub.GetSceneController(SceneType.Home)).loginCtrler;
                loginController.ShowLogin(null);
            }
        }
    }
}
