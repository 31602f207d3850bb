/*
 * Adds SMS-code validation to InputView, sending the text to one callback when editing ends on a
 * valid code and to the other when it doesn't.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

namespace Components.PhoneNumber
{
    public class InputSmsVerifyCodeView : InputView
    {
        public void UpdateView(System.Action<string> onGotCode, System.Action<string> onInputNotValid)
        {
            UpdateView(phoneNumber =>
            {
                if (IsSmsVerifyCode(phoneNumber))
                {
                    onGotCode?.Invoke(phoneNumber);
                }
                else
                {
                    onInputNotValid?.Invoke(phoneNumber);
                }
            });
        }

        public bool IsInputValid => IsSmsVerifyCode(Input);


        /// <summary>
        /// Accepts four or more digits with no upper limit: 123 fails and 123456 passes.
        /// </summary>
        static bool IsSmsVerifyCode(string smsVerifyCode) => Regex.IsMatch(smsVerifyCode, @"^\d{4,}$");
    }
}
