/*
 * Nickname entry dialog. UpdateModel shows or hides it, clears the field and hides the warning
 * tip, and any later edit hides the tip again. OnConfirm hands the text to the stored callback
 * only when AliasNameRule accepts it, while OnClose hides the view and passes null.
 */
using System;
using Components.Prop;
using Components.UIAnimation;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace Components.Prop.View
{
    public class NickNameInputView : ModelingViewInTime<NickNameInputView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public bool isShow;
            public System.Action<string> acceptNickNameCallback;
            public string[] sensitiveWords;
        }

        [SerializeField]
        private InputField nickNameInputField;

        [SerializeField]
        private Text invalidInputTip;

        [SerializeField]
        private UIAnimationInOutPlaylist invalidInputTipUIAnim;

        /// <summary>
        /// Holds the model's acceptNickNameCallback. OnClose and OnConfirm need a shown UpdateModel
        /// to have set it first.
        /// </summary>
        private System.Action<string> acceptPhoneNumberCallback;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (!model.isShow)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            acceptPhoneNumberCallback = model.acceptNickNameCallback;
            invalidInputTipUIAnim.PlayOut();
            nickNameInputField.text = string.Empty;
            nickNameInputField.onValueChanged.RemoveAllListeners();
            nickNameInputField.onValueChanged.AddListener(OnValueChanged);
           
            // 如果敏感词为空则不管
            if (!model.sensitiveWords.IsNullOrEmpty())
            {
                var str = string.Join(",", model.sensitiveWords);
                PlayInvalidInputTip("含有敏感词:" + str);
            }
        }

        private void OnValueChanged(string text)
        {
            //有改动则结束动画
            invalidInputTipUIAnim.PlayOut();
        }

        private void PlayInvalidInputTip(string invalidTip)
        {
            invalidInputTip.text = invalidTip;
            invalidInputTipUIAnim.PlayIn();
        }

        private bool ValidateInput()
        {
            if (AliasNameRule.IsValid(nickNameInputField.text))
            {
                return true;
            }

            // The failure is reported to GAImportProp before the tip text is set and its animation
            // played.
            GAImportProp.InvalidNickNameInput();
            PlayInvalidInputTip("请输入2-5个中文/4-10个英文");
            return false;
        }

        public void OnClose()
        {
            gameObject.SetActive(false);
            acceptPhoneNumberCallback(null);
        }

        public void OnConfirm()
        {
            // Valid input is handed over, but unlike OnClose this leaves the view active.
            if (ValidateInput())
            {
                acceptPhoneNumberCallback(nickNameInputField.text);
            }
        }
    }
}
