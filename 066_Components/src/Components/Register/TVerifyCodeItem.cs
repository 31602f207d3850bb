/*
 * Verify-code field that reuses TCheckItem's submit rules. It sends the typed code and the current
 * image's token to a TVerifyCodeDelegate, and shows the image passed to SetData. The refresh
 * button calls the delegate given to Init, and SetData clears the field so a new code is checked
 * from scratch.
 */
namespace Components.Register
{
    using GameBase;
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Events;
    using UnityEngine.UI;

    [Serializable]
    public class TVerifyCodeItem : TCheckItem
    {
        public Animator AnimatorController;
        public Button ButtonRefresh;
        public RawImage CodeImage;
        public string StateParameters = "Up";
        private TCodeData m_Data;
        private TVerifyCodeDelegate m_Action;

        public void Init(TVerifyCodeDelegate checkDelegate, UnityAction refreshDelegate)
        {
            // No plain check delegate is set; submits go through m_Action in the override below.
            base.Init(null);
            this.m_Action = checkDelegate;
            this.ButtonRefresh.onClick.AddListener(refreshDelegate);
        }

        protected override void OnPointerDownEvent(BaseEventData eventData)
        {
            base.OnPointerDownEvent(eventData);
        }

        protected override void OnSubmitEvent(string text)
        {
            this.SetIsUp(false);
            base.OnSubmitEvent(text);
        }

        protected override void processInputFieldSubmitEvent(string text)
        {
            this.m_IsCheckValid = DoStatus.Todo;
            this.m_SubmitValue = text;
            TCodeData checkData = new TCodeData();
            checkData.code = text;
            // Token is null until SetData provides data; the typed code and this token are the
            // values DoVerifyCode sends.
            checkData.token = (this.m_Data != null) ? this.m_Data.token : null;
            this.m_Action(checkData, new UnityAction<DoStatus, string>(this.VerifyResultAction));
        }

        public void SetData(TCodeData data)
        {
            this.m_Data = data;
            this.Clear();
            if (this.CodeImage != null)
            {
                this.CodeImage.texture = (this.m_Data != null) ? this.m_Data.tex : null;
            }
        }

        /// <summary>
        /// True only when the last SetData carried a successfully downloaded image.
        /// </summary>
        public bool HasCode => ((this.m_Data != null) && this.m_Data.valid) && (this.m_Data.tex != null);

        public string Token => this.m_Data.token;

        public void SetIsUp(bool isUp)
        {
            if (isUp)
            {
                this.InputFieldItem.ActivateInputField();
            }
        }
    }
}
