/*
 * Extends a check item with a confirmation field for passwords. Both fields trim their text on end
 * edit, restore their idle colour and run one shared validation. The submitted text must be
 * non-empty, pass the password strength rule and equal the other field's trimmed text; the
 * mismatch message appears only once the other field has content.
 */
using GameBase;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Register
{
    [System.Serializable]
    public class TPasswordItem : TCheckItem
    {
        public InputField InputFieldConfirm;

        private Color m_DefaultConfirmColor;

        /// <summary>
        /// Example: a strong password typed while the confirm field is still empty yields Fail
        /// without the mismatch message.
        /// </summary>
        private void OnSubmitEvent(InputField sender, string text)
        {
            // 获取对面的字串
            var anotherValue = (sender == InputFieldItem) ? InputFieldConfirm.text : InputFieldItem.text;
            anotherValue = anotherValue?.Trim();

            // 检查密码强度
            string valueError = "";
            if (string.IsNullOrEmpty( text ))  
            {
                // Empty input fails without calling SetCheckResult, so no hint is updated.
                m_IsCheckValid = DoStatus.Fail;
                return;
            }
            else
            {
                m_IsCheckValid = RegisterInfoVerify.IsPasswordValid(text, out valueError).ToDoneOrFail();
                if (m_IsCheckValid.IsDone())
                {
                    m_IsCheckValid = anotherValue.strIsEqual(text).ToDoneOrFail();
                    if (!m_IsCheckValid.IsDone() && !string.IsNullOrEmpty(anotherValue))
                    {
                        valueError = GameMsgBase.csRegNotMatchPasswords;
                    }
                }
            }

            // 告知是否符合验证
            SetCheckResult(m_IsCheckValid, valueError);
        }

        public override void Init(CheckValidDelegate checkDelegate)
        {
            base.Init(checkDelegate);

            // Saves the confirm field's idle colour so it can be restored after editing; the
            // pointer-down handler swaps in InputColor.
            m_DefaultConfirmColor = InputFieldConfirm.image.color;
            InputFieldConfirm.onEndEdit.AddListener(OnConfirmSubmitEvent);
            GameBase.EngineImport.UnityImport.AddUIEventTrigger( InputFieldConfirm.gameObject, UnityEngine.EventSystems.EventTriggerType.PointerDown, OnConfirmPointerDownEvent);
        }

        // 确认密码点击处理
        public void OnConfirmPointerDownEvent(UnityEngine.EventSystems.BaseEventData eventData)
        {
            InputFieldConfirm.image.color = InputColor;
        }

        public void OnConfirmSubmitEvent(string text)
        {
            text = text?.Trim();
            InputFieldConfirm.text = text;
            InputFieldConfirm.image.color = m_DefaultConfirmColor;
            OnSubmitEvent(InputFieldConfirm, text);
        }

        /// <summary>
        /// The main field runs the shared validation with itself as sender, so it is compared
        /// against the confirm field.
        /// </summary>
        protected override void OnSubmitEvent(string text)
        {
            InputFieldItem.image.color = m_DefaultInputColor;
            text = text?.Trim();
            InputFieldItem.text = text;
            OnSubmitEvent(InputFieldItem, text);
        }
    }
}
