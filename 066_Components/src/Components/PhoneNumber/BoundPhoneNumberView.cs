/*
 * Shows a bound phone number, masked when it is a valid 11-digit number, and wires the change and
 * unbind buttons to the given callbacks.
 */
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

#nullable enable

namespace Components.PhoneNumber
{
    public class BoundPhoneNumberView : MonoBehaviour
    {
        [SerializeField] private Text textPhoneNumber;
        [SerializeField] private FlagView btnModify;
        [SerializeField] private FlagView btnUnbind;

        public void Show(string phoneNumber, System.Action onClickChangePhone, System.Action onClickUnbind)
        {
            gameObject.SetActive(true);

            // Masking keeps the first three and last two digits, so 13812345678 becomes
            // 138******78. The regex check guarantees a length of 11, so Substring(9, 2) stays in
            // range.
            textPhoneNumber.text = InputPhoneNumberView.IsPhoneNumber(phoneNumber)
                ? phoneNumber.Substring(0, 3) + "******" + phoneNumber.Substring(9, 2)
                : phoneNumber;


            btnModify.SetSingleListener(() => { onClickChangePhone?.Invoke(); });

            btnUnbind.SetSingleListener(() => { onClickUnbind?.Invoke(); });
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
