/*
 * Shows or hides the privacy policy dialog from a published Model and binds each button to the
 * matching callback on that model.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PrivacyPolicy.Script {
    public class PrivacyPolicyView : ModelingView<PrivacyPolicyView.Model> {
        public class Model {
            public bool IsShow;
            public bool IsCloseable;
            public string AgreeText = "同意并继续";
            public string DisagreeText = "不同意";
            public Action OnClickAgree;
            public Action OnClickDisagree;
            public Action OnClickUserAgreementLink;
            public Action OnClickPrivacyPolicyLink;
            public Action OnClose;
        }

        [SerializeField] private UI.FlagView agreeButton;
        [SerializeField] private UI.FlagView disagreeButton;
        [SerializeField] private UI.FlagView userAgreementLinkButton;
        [SerializeField] private UI.FlagView privacyPolicyLinkButton;
        [SerializeField] private UI.FlagView closeButton;
        
        public override Task UpdateView(Model model) {
            if (!model.IsShow) {
                gameObject.SetActive(false);
                return Task.CompletedTask;
            }

            gameObject.SetActive(true);
            // The link buttons appear only when their callbacks are set. Each listener reads the
            // model captured in this call, so the latest published model decides what a click
            // does.
            userAgreementLinkButton
                .Show(model.OnClickUserAgreementLink != null)
                .SetSingleListener(() => model.OnClickUserAgreementLink?.Invoke());
            privacyPolicyLinkButton
                .Show(model.OnClickPrivacyPolicyLink != null)
                .SetSingleListener(() => model.OnClickPrivacyPolicyLink?.Invoke());
            agreeButton.Show(model.AgreeText, true)
                .SetSingleListener(() => model.OnClickAgree?.Invoke());
            disagreeButton.Show(model.DisagreeText, true)
                .SetSingleListener(() => model.OnClickDisagree?.Invoke());
            // Agree and disagree are always visible with the model's labels, but disagree is
            // disabled when no callback is given.
            disagreeButton.btn.interactable = model.OnClickDisagree != null;
            closeButton.Show(model.IsCloseable)
                .SetSingleListener(() => {
                    model.OnClose?.Invoke();
                    gameObject.SetActive(false);
                });
            return Task.CompletedTask;
        }
    }
}
