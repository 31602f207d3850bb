/*
 * Asks the user to re-enter a previously bound phone number. When the verify button is pressed, it
 * passes the last valid number to the callback given to Show.
 */
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PhoneNumber
{
    public class VerifyPhoneNumberView : MonoBehaviour
    {
        public string strInputNotPhoneNumber = "请输入之前绑定的手机号码";
        
        [SerializeField] private InputPhoneNumberView phoneNumber;
        [SerializeField] private FlagView btnVerify;
        [SerializeField] private FlagView errTip;

        private Action<string> _onClickVerify;

        /// <summary>
        /// Set only when editing ends on a number that passes phone validation; invalid edits show
        /// the error and leave the field unchanged.
        /// </summary>
        private string _phoneNumber;

        public void Show(Action<string> onClickVerify)
        {
            gameObject.SetActive(true);

            _onClickVerify = onClickVerify;

            btnVerify.SetSingleListener(OnClickVerify);

            phoneNumber.UpdateView(phoneNo => { _phoneNumber = phoneNo; }, _ => { errTip.Show(strInputNotPhoneNumber); });
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }
        
        private void OnClickVerify()
        {
            // Until a valid number has been entered the field is null, so verify only shows the
            // error tip.
            if (_phoneNumber != default)
            {
                _onClickVerify?.Invoke(_phoneNumber);
                return;
            }

            errTip.Show(strInputNotPhoneNumber);
        }
    }
}
