/*
 * Wraps an InputField, reporting its text through one callback when editing ends and, if
 * configured, clearing the field each time the view is set up.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Components.PhoneNumber
{
    public class InputView : MonoBehaviour
    {
        [SerializeField] private InputField inputField;
        [Header("显示时清空输入")] public bool clearInput = false;

        public void UpdateView(System.Action<string> onInput)
        {
            if (clearInput)
            {
                ClearInput();
            }

            // Runtime listeners are removed first, so repeated UpdateView calls don't stack
            // callbacks.
            inputField.onEndEdit.RemoveAllListeners();
            inputField.onEndEdit.AddListener(input => { onInput?.Invoke(input); });
        }

        public void ClearInput()
        {
            inputField.text = default;
        }

        public string Input => inputField.text;
    }
}
