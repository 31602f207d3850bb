/*
 * Wraps one registration InputField with its hint text and drives its validation state. Init hooks
 * pointer-down, which tints the field with InputColor and hides the hint, and end-edit, which
 * trims the text and decides whether to ask the check delegate. The delegate answers through
 * VerifyResultAction into SetCheckResult, which stores the DoStatus and shows or hides the hint.
 * IsValid and IsChecking expose that state, and Clear returns the item to None.
 */
namespace Components.Register
{
    using GameBase;
    using GameBase.EngineImport;
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Events;
    using UnityEngine.UI;

    [Serializable]
    public class TCheckItem
    {
        public InputField InputFieldItem;
        public Color InputColor = new Color(1f, 0.96f, 0.7f, 1f);
        public THintItem TextHint;
        protected DoStatus m_IsCheckValid;
        protected string m_SubmitValue = "";
        private float m_CheckInterval_s = 0.3f;
        private float m_LastCheckTime_s;
        private CheckValidDelegate m_CheckDelegate;
        protected Color m_DefaultInputColor;

        public virtual void Init(CheckValidDelegate checkDelegate)
        {
            // Init must run before any event fires. It remembers the field's own color so
            // OnSubmitEvent can restore it after the highlight.
            this.m_DefaultInputColor = this.InputFieldItem.image.color;
            UnityImport.AddUIEventTrigger(this.InputFieldItem.gameObject, EventTriggerType.PointerDown, new UnityAction<BaseEventData>(this.OnPointerDownEvent));
            this.InputFieldItem.onEndEdit.AddListener(new UnityAction<string>(this.OnSubmitEvent));
            this.setHintIsVisible(false);
            this.m_CheckDelegate = checkDelegate;
        }

        protected virtual void OnPointerDownEvent(BaseEventData eventData)
        {
            this.InputFieldItem.image.color = this.InputColor;
            this.setHintIsVisible(false);
        }

        protected virtual void OnSubmitEvent(string text)
        {
            this.InputFieldItem.image.color = this.m_DefaultInputColor;
            text = text != null ? text.Trim() : null;
            this.InputFieldItem.text = text;
            // An unchanged value that already passed is not checked again, and the comparison
            // ignores case.
            if (this.m_IsCheckValid.IsDone() && SysImport.strIsEqualIgnoreCase(text, this.m_SubmitValue))
            {
                return;
            }
            bool doVerify = true;
            if (string.IsNullOrEmpty(text))
            {
                this.m_IsCheckValid = DoStatus.Fail;
                doVerify = false;
                SetCheckResult(this.m_IsCheckValid, "请输入有效内容!");
            }
            else if (SysImport.strIsEqualIgnoreCase(text, this.m_SubmitValue))
            {
                // Re-submitting the same value within m_CheckInterval_s only reopens the hint.
                // Example: after a check at 5.0, a submit at 5.2 is inside 0.3 seconds and
                // skipped, while one at 5.4 checks again. The time is updated only on same-value
                // submits.
                if ((this.m_LastCheckTime_s > 0f) && ((Time.time - this.m_LastCheckTime_s) < this.m_CheckInterval_s))
                {
                    doVerify = false;
                    this.setHintIsVisible(true);
                }
                this.m_LastCheckTime_s = Time.time;
            }
            if (doVerify)
            {
                this.processInputFieldSubmitEvent(text);
            }
        }

        protected virtual void processInputFieldSubmitEvent(string text)
        {
            this.m_IsCheckValid = DoStatus.Todo;
            this.m_SubmitValue = text;
            if (this.m_CheckDelegate != null)
            {
                this.m_CheckDelegate(text, new UnityAction<DoStatus, string>(this.VerifyResultAction));
            }
        }

        protected void VerifyResultAction(DoStatus isValid, string error)
        {
            this.SetCheckResult(isValid, error);
        }

        public bool IsValid => this.m_IsCheckValid.IsDone();

        public bool IsChecking => this.m_IsCheckValid == DoStatus.Doing;

        public virtual void SetCheckResult(DoStatus isValid, string error)
        {
            this.m_IsCheckValid = isValid;
            // The hint shows only for a status other than Done that carries text. Doing with an
            // empty message, sent at the start of a server check, hides it.
            if (!this.IsValid && !string.IsNullOrEmpty(error))
            {
                this.SetHint(error);
            }
            else
            {
                this.setHintIsVisible(false);
            }
        }

        public string InputValue
        {
            get
            {
                string text = this.InputFieldItem.text;
                text = text != null ? text.Trim() : null;
                return text;
            }
        }

        public void SetHint(string hint)
        {
            if (this.TextHint != null)
            {
                this.TextHint.Hint.text = hint;
                this.setHintIsVisible(true);
            }
        }

        /// <summary>
        /// Unlike SetHint, this keeps any message already in the hint and fills only an empty one.
        /// </summary>
        public void SetInvalidHint(string hint)
        {
            if (this.TextHint != null)
            {
                if (string.IsNullOrEmpty(this.TextHint.Hint.text))
                {
                    this.TextHint.Hint.text = hint;
                }
                this.setHintIsVisible(true);
            }
        }

        public void Clear()
        {
            // Resetting to None and clearing the stored value makes the next submit of any text
            // run a full check.
            this.m_IsCheckValid = DoStatus.None;
            this.m_SubmitValue = "";
            this.InputFieldItem.text = "";
            this.TextHint.Hint.text = "";
            this.setHintIsVisible(false);
        }

        protected void setHintIsVisible(bool isVisible)
        {
            // When a Parent is assigned, the whole hint group is toggled; otherwise only the
            // Text's own object is.
            if (this.TextHint.Parent != null)
            {
                this.TextHint.Parent.SetActive(isVisible);
            }
            else
            {
                this.TextHint.Hint.gameObject.SetActive(isVisible);
            }
        }
    }
}
