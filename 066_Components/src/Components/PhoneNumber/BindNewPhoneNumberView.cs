/*
 * Shows a panel where the user types a new phone number and presses the bind button. The input
 * view reports either a valid number, which is kept in _phoneNumber, or invalid input, which
 * clears the number and shows strInputNotPhoneNumber.
 */
using System;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PhoneNumber
{
    public class BindNewPhoneNumberView : MonoBehaviour
    {
        [SerializeField]
        private InputPhoneNumberView inputPhoneNumber;

        [SerializeField]
        private FlagView btnBind;
        [SerializeField]
        private Text errTip;
        private Action<string> _onClickBind;
        private string _phoneNumber;

        public void Show(Action<string> onClickVerify)
        {
            gameObject.SetActive(true);
            _onClickBind = onClickVerify;
            btnBind.SetSingleListener(OnClickBind);
            
            inputPhoneNumber.UpdateView((string phoneNumber) => { _phoneNumber = phoneNumber; },
                _ => { _phoneNumber = null; errTip.text = strInputNotPhoneNumber; });
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }

        private void OnClickBind()
        {
            // A null number, whether never entered or cleared by invalid input, shows the error
            // text instead of invoking the callback.
            if (_phoneNumber != null) _onClickBind?.Invoke(_phoneNumber);
            else errTip.text = strInputNotPhoneNumber;
        }

        public string strInputNotPhoneNumber = "请输入新的手机号码";
    }
}
