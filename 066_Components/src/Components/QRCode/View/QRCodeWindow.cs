/*
 * Shows a payment QR window whose content depends on the pay channel: wechatScan and chinaPayScan
 * get a QR code encoded from the URL, and aliScan loads the URL in an embedded browser.
 * UpdateModel either closes the window or rebinds its buttons, fills the code area and calls
 * ShowWindow. ShowWindow starts a DOTween sequence tagged with this window: after one delay it
 * shows a loading tip and the confirm and unpaid buttons, and after a second delay it swaps to a
 * wait tip. CloseWindow kills that sequence by the same id and blanks the browser.
 */
using Components.Topic;
using DG.Tweening;
using Nornerio.CoreData.Pay;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.EmbeddedBrowser;

namespace Components.QRCode.View
{
    public class QRCodeWindow : ModelingViewInTime<QRCodeWindow.Model>
    {
        [System.Serializable]
        public class Model
        {
            public bool isShow;
            public string url;
            public System.Action onReturn;
            public System.Action onConfirm;
            public PayChannel payChannel;
        }

        [SerializeField]
        private Components.UI.FlagView title;

        [SerializeField]
        private QRCodeView qrCodeView;

        [SerializeField]
        private ZenFulcrum.EmbeddedBrowser.Browser browser;

        [SerializeField]
        private Components.UI.FlagView confirmBtn;

        [SerializeField]
        private Components.UI.FlagView unpaidBtn;

        [SerializeField]
        private Components.UI.FlagView returnBtn;

        [SerializeField]
        private Components.UI.FlagView scanTip;

        [SerializeField]
        private Components.UI.FlagView loadingTip;

        [SerializeField]
        private Components.UI.FlagView waitTip;

        /// <summary>
        /// With the defaults, the loading tip appears at 5 s and the wait tip at 35 s, since the
        /// second delay follows the first.
        /// </summary>
        [SerializeField]
        private float showLoadingTipDelay = 5f;

        [SerializeField]
        private float showWaitTipDelay = 30f;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (!model.isShow)
            {
                CloseWindow();
                return;
            }

            // Each button closes the window before invoking its callback. Unpaid and return both
            // lead to onReturn.
            confirmBtn.SetSingleListener(() =>
            {
                CloseWindow();
                model.onConfirm();
            });
            unpaidBtn.SetSingleListener(() =>
            {
                CloseWindow();
                model.onReturn();
            });
            returnBtn.SetSingleListener(() =>
            {
                CloseWindow();
                model.onReturn();
            });

            switch (model.payChannel)
            {
                case PayChannel.wechatScan:
                    ShowEncodedQRCode(model.url);
                    break;
                case PayChannel.chinaPayScan:
                    ShowEncodedQRCode(model.url);
                    break;
                case PayChannel.aliScan:
                    ShowWebQRCode(model.url);
                    break;
                // Unsupported channels are logged, but ShowWindow still runs after the switch.
                default:
                    DebugWrapper.LogErrorFormat("PayQRCodeView do not support pay channel:{0}", model.payChannel);
                    break;
            }

            ShowWindow(model.payChannel);
        }

        /// <summary>
        /// The app name is inserted into the title and all three tips; unknown channels get the
        /// fallback name.
        /// </summary>
        private string GetAppName(PayChannel payChannel)
        {
            switch (payChannel)
            {
                case PayChannel.wechatScan:
                    return "微信";
                case PayChannel.aliScan:
                    return "支付宝";
                case PayChannel.chinaPayScan:
                    return "银行App";
                default:
                    return "其他";
            }
        }

        private string GetTitle(PayChannel payChannel)
        {
            return string.Format("{0}扫码", GetAppName(payChannel));
        }

        private string GetScanTip(PayChannel payChannel)
        {
            return string.Format("打开手机{0}，扫码支付，支付完成后请耐心等待。", GetAppName(payChannel));
        }

        private string GetLoadingTip(PayChannel payChannel)
        {
            return string.Format("正努力查询{0}订单消息中......", GetAppName(payChannel));
        }

        private string GetWaitTip(PayChannel payChannel)
        {
            return string.Format("暂未收到{0}响应！若您已支付，可点击“已支付”，我们将在后台为您继续查询。", GetAppName(payChannel));
        }

        private void ShowWindow(PayChannel payChannel)
        {
            gameObject.SetActive(true);
            title.Show(GetTitle(payChannel), false);
            scanTip.Show(GetScanTip(payChannel), false);
            // SetId(this) lets DOTween.Kill(this) in CloseWindow cancel the pending callbacks, so
            // tips cannot reappear after the window closes.
            DOTween.Sequence()
                .SetId(this)
                .AppendInterval(showLoadingTipDelay)
                .AppendCallback(() =>
                {
                    loadingTip.Show(GetLoadingTip(payChannel), true);
                    confirmBtn.Show(true);
                    unpaidBtn.Show(true);
                })
                .AppendInterval(showWaitTipDelay)
                .AppendCallback(() =>
                {
                    loadingTip.Show(false);
                    waitTip.Show(GetWaitTip(payChannel), true);
                });
        }

        /// <summary>
        /// Hides the buttons and tips again, so a reopened window starts with only the title and
        /// scan tip until the delays pass.
        /// </summary>
        private void CloseWindow()
        {
            gameObject.SetActive(false);
            DOTween.Kill(this);
            CleanAliQRCode();
            confirmBtn.Show(false);
            unpaidBtn.Show(false);
            loadingTip.Show(false);
            waitTip.Show(false);
        }

        /// <summary>
        /// Hides the encoded code and shows the browser's container. Pages that try to open new
        /// windows are redirected through InnerBrowserOpener.
        /// </summary>
        private void ShowWebQRCode(string url)
        {
            qrCodeView.gameObject.SetActive(false);
            browser.transform.parent.gameObject.SetActive(true);
            browser.allowContextMenuOn = BrowserNative.ContextMenuOrigin.Selection;
            browser.SetNewWindowHandler(ZenFulcrum.EmbeddedBrowser.Browser.NewWindowAction.Redirect,
                new Components.Browser.InnerBrowserOpener());
            browser.Url = url;
        }

        private void CleanAliQRCode()
        {
            // Loading about:blank unloads the payment page whenever the window closes.
            browser.Url = "about:blank";
        }

        /// <summary>
        /// Hides the browser container and draws the QR code from the URL text.
        /// </summary>
        private void ShowEncodedQRCode(string url)
        {
            qrCodeView.gameObject.SetActive(true);
            browser.transform.parent.gameObject.SetActive(false);
            qrCodeView.Show(url);
        }
    }
}
