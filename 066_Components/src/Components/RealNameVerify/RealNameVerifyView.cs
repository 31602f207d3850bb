/*
 * Binds the real-name form to a Model: the four buttons call the model's callbacks, optional
 * prefill data fills the two inputs, and a nonempty errorMsg is shown. The verify button passes
 * the inputs' current text as a Data object.
 */
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.RealNameVerify
{
    public class RealNameVerifyView : MonoBehaviour
    {
        [SerializeField] private FlagView closeBtn;
        [SerializeField] private FlagView verifyBtn;
        [SerializeField] private FlagView policyNewsHyperlinkBtn;
        [SerializeField] private FlagView customerServiceBtn;

        [SerializeField] private InputField realNameInputField;
        [SerializeField] private InputField idNumInputField;
        [SerializeField] private Text errorMsgText;

        public void UpdateModel(Model model)
        {
            closeBtn.SetSingleListener(() => { model.onClose?.Invoke(); });
            // CreateData runs on click, so the values sent are those typed at that moment, not at
            // UpdateModel time.
            verifyBtn.SetSingleListener(() => { model.onVerify?.Invoke(CreateData()); });
            customerServiceBtn.SetSingleListener(() => { model.onOpenCustomerService?.Invoke(); });
            policyNewsHyperlinkBtn.SetSingleListener(() => { model.onOpenPolicyNewsHyperlink?.Invoke(); });

            // With no prefillData the inputs keep whatever text they already hold.
            if (model.prefillData != null)
            {
                realNameInputField.text = model.prefillData.realName;
                idNumInputField.text = model.prefillData.idNum;
            }

            // A null or empty errorMsg hides the error label.
            errorMsgText.gameObject.SetActive(!string.IsNullOrEmpty(model.errorMsg));
            errorMsgText.text = model.errorMsg;
        }

        private Data CreateData()
        {
            // The text is passed as typed, with no trimming or checks.
            var data = new Data()
            {
                idNum = idNumInputField.text,
                realName = realNameInputField.text,
            };

            return data;
        }

        public class Model
        {
            public Action onClose;
            public Action onOpenPolicyNewsHyperlink;
            public Action onOpenCustomerService;
            public Action<Data> onVerify;

            public Data prefillData;
            public string errorMsg;
        }

        public class Data
        {
            public string realName;
            public string idNum;
        }
    }
}
