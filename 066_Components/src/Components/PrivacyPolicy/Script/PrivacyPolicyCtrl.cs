/*
 * Decides when to show the privacy policy dialog and wires its buttons. HandlePrivacyCompare shows
 * the dialog only when the configured policy version is newer than the version stored in the game
 * archive for the current app type; otherwise it runs the callback at once. HandlePrivacyInGame
 * shows a closeable variant with no version check. Both publish a PrivacyPolicyView.Model, and
 * agreeing goes through UpdateVersion, which stores the version and publishes a hidden model to
 * close the dialog.
 */
using System;
using Common;

namespace Components.PrivacyPolicy.Script {
    public class PrivacyPolicyCtrl {
        /// <summary>
        /// 隐私政策相关处理
        /// </summary>
        public void HandlePrivacyCompare(Action agreeCallback) {
            // When the delivery config turns off the in-Unity policy, the caller goes on as if the
            // user had already agreed.
            if (!App.database.gameConfig.App.AppDeliveryConfig.ShowPrivacyPolicyInUnity) {
                agreeCallback?.Invoke();
                return;
            }

            var cfg = App.database.gameConfig.App.SubConfig;
            var privacyPolicyConfig = cfg.privacyPolicies;
            var toAgreeVersion = privacyPolicyConfig.Version;
            var agreed = App.gameArchive.GetPrivacyPolicyVersion(cfg.appType);
            var compareResult = CompareVersion(toAgreeVersion, agreed);
            // A result of zero or less means the stored version is the same or newer, so no dialog
            // is needed.
            if (compareResult <= 0) {
                agreeCallback?.Invoke();
                return;
            }

            App.viewModelPubsub.Publish(new PrivacyPolicyView.Model() {
                IsShow = true,
                OnClickAgree = () => {
                    UpdateVersion(toAgreeVersion, cfg.appType);
                    agreeCallback?.Invoke();
                    GA.Report(GADesigns.PrivacyPolicyAcceptButton);
                },
                OnClickDisagree = () => {
                    GA.Report(GADesigns.PrivacyPolicyRejectButton);
                    // Declining the startup policy quits the app.
                    AppController.Instance.genericQuit();
                },
                OnClickUserAgreementLink = () => {
                    UnityEngine.Application.OpenURL(cfg.privacyPolicies.UserAgreementUrl);
                    GA.Report(GADesigns.PrivacyPolicyClickUserAgreementLink);
                },
                OnClickPrivacyPolicyLink = () => {
                    UnityEngine.Application.OpenURL(cfg.privacyPolicies.PrivacyPolicyUrl);
                    GA.Report(GADesigns.PrivacyPolicyClickPrivacyLink);
                },
            });
        }

        public static void HandlePrivacyInGame(
            Action agreeCallback, Action disagreeCallback, Action closeCallback = null,
            string agreeText = "同意", string disagreeText = "联系客服") {
            var cfg = App.database.gameConfig.App.SubConfig;
            var privacyPolicyConfig = cfg.privacyPolicies;
            var toAgreeVersion = privacyPolicyConfig.Version;
            // Without a callback the disagree action stays null, which leaves the view's disagree
            // button non-interactable.
            Action o_disagree = null;
            if (disagreeCallback != null) {
                o_disagree = () => {
                    disagreeCallback();
                    GA.Report(GADesigns.PrivacyPolicyCustomerServiceButton);
                };
            }

            App.viewModelPubsub.Publish(new PrivacyPolicyView.Model() {
                IsShow = true,
                IsCloseable = true,
                AgreeText = agreeText,
                DisagreeText = disagreeText,
                OnClickAgree = () => {
                    // Agreeing stores the configured version, so a later HandlePrivacyCompare with
                    // that same version will not show the dialog.
                    UpdateVersion(toAgreeVersion, cfg.appType);
                    agreeCallback?.Invoke();
                    GA.Report(GADesigns.PrivacyPolicyIKnowButton);
                },
                OnClickDisagree = o_disagree,
                OnClickUserAgreementLink = () => {
                    UnityEngine.Application.OpenURL(cfg.privacyPolicies.UserAgreementUrl);
                    GA.Report(GADesigns.PrivacyPolicyClickUserAgreementLink);
                },
                OnClickPrivacyPolicyLink = () => {
                    UnityEngine.Application.OpenURL(cfg.privacyPolicies.PrivacyPolicyUrl);
                    GA.Report(GADesigns.PrivacyPolicyClickPrivacyLink);
                },
                OnClose = closeCallback,
            });

        }

        private static void UpdateVersion(string version, AppType appType) {
            App.gameArchive.UpdatePrivacyPolicyVersion(version, appType);
            App.viewModelPubsub.Publish(new PrivacyPolicyView.Model() { IsShow = false });
        }

        private int CompareVersion(string newVerStr, string curVerStr) {
            var newSys = new Version(newVerStr);
            var curSys = new Version(curVerStr);
            var newV = new Version(newSys.Major, newSys.Minor, newSys.Build < 0 ? 0 : newSys.Build);
            var curV = new Version(curSys.Major, curSys.Minor, curSys.Build < 0 ? 0 : curSys.Build);
            return newV.CompareTo(curV);
        }
    }
}
