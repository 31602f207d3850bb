/*
 * Adds phone-number validation to InputView: when editing ends, the text goes to one of two
 * callbacks depending on whether it is a valid number.
 */
using System.Text.RegularExpressions;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Components.PhoneNumber
{
    /// <summary>
    /// 输入手机号码
    /// </summary>
    public class InputPhoneNumberView : InputView
    {
        public void UpdateView(System.Action<string> onGotPhoneNumber, System.Action<string> onInputIsNotPhoneNumber)
        {
            UpdateView(phoneNumber =>
            {
                if (IsPhoneNumber(phoneNumber))
                {
                    onGotPhoneNumber?.Invoke(phoneNumber);
                }
                else
                {
                    onInputIsNotPhoneNumber?.Invoke(phoneNumber);
                }
            });
        }

        public bool IsInputValid => IsPhoneNumber(Input);

        /// <summary>
        /// A valid number is exactly 11 digits starting with 1: 13800000000 passes, while
        /// 23800000000 and 1380000000 fail.
        /// </summary>
        public static bool IsPhoneNumber(string phoneNumber) => Regex.IsMatch(phoneNumber, @"^1\d{10}$");
    }
}
