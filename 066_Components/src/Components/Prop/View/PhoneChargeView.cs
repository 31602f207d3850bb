/*
 * Phone-number entry dialog. UpdateModel always shows the view and prefills the field with the
 * last number saved for that user, or with empty text. OnConfirm validates the input, then hides
 * the view, saves the number and passes it to the callback. OnClose hides the view and passes
 * null.
 */
using Components.Prop;
using Components.UIAnimation;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class PhoneChargeView : ModelingViewInTime<PhoneChargeView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public string userName;
            public System.Action<string> acceptPhoneNumberCallback;
        }

        [SerializeField]
        private InputField phoneNumberInputField;

        [SerializeField]
        private Text invalidInputTip;

        [SerializeField]
        private UIAnimationInOutPlaylist invalidInputTipUIAnim;

        private string userName;
        private System.Action<string> acceptPhoneNumberCallback;
        /// <summary>
        /// Fixed key under which PlayerArchiveHelper keeps each user's last number, which makes the
        /// prefill per user.
        /// </summary>
        private const string phoneNumberStoreKey = "Components.Prop.PhoneChargeView.phoneNumber";

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(true);
            userName = model.userName;
            acceptPhoneNumberCallback = model.acceptPhoneNumberCallback;
            phoneNumberInputField.text = GetLastestInputPhoneNumber(userName);
            invalidInputTipUIAnim.PlayOut();
            // Clearing first keeps a single handler across repeated updates, and any edit then
            // hides the tip.
            phoneNumberInputField.onValueChanged.RemoveAllListeners();
            phoneNumberInputField.onValueChanged.AddListener(OnValueChanged);
        }
        
        private void OnValueChanged(string text)
        {
            //有改动则结束动画
            invalidInputTipUIAnim.PlayOut();
        }

        /// <summary>
        /// Only sets the tip text; OnConfirm decides whether to play it. Empty input is checked
        /// first so it gets its own message, although length 0 would also fail the 11-character
        /// check.
        /// </summary>
        private bool ValidateInput()
        {
            if (phoneNumberInputField.text.Equals(string.Empty))
            {
                invalidInputTip.text = "手机号码不能为空！";
                return false;
            }
            if (phoneNumberInputField.text.Length != 11)
            {
                invalidInputTip.text = "手机号码必须为11位！";
                return false;
            }
            return true;
        }

        public void OnClose()
        {
            gameObject.SetActive(false);
            acceptPhoneNumberCallback(null);
        }

        public void OnConfirm()
        {
            if (ValidateInput())
            {
                invalidInputTipUIAnim.PlayOut();
                gameObject.SetActive(false);
                // Saving before the callback means the next UpdateModel for this user prefills
                // this number.
                SetLastestInputPhoneNumber(userName, phoneNumberInputField.text);
                acceptPhoneNumberCallback(phoneNumberInputField.text);
            }
            else
            {
                invalidInputTipUIAnim.PlayIn();
            }
        }

        private string GetLastestInputPhoneNumber(string user)
        {
            return PlayerArchiveHelper.instance().GetGlobalValue(user, phoneNumberStoreKey, string.Empty);
        }

        private void SetLastestInputPhoneNumber(string user, string phoneNumber)
        {
            PlayerArchiveHelper.instance().SetGlobalValue(user, phoneNumberStoreKey, phoneNumber);
        }        
    }
}
