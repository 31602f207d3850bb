/*
 * Builds and drives a modal confirmation popup. The static ShowMessage and ShowMessageWithTimeout
 * entry points all funnel into DoShowMessage, which instantiates the popup prefab, keeps it across
 * scene loads and lets a per-call setup delegate arrange the buttons (and optionally a timeout)
 * before the message, callback object and listeners are stored on the instance. A button click
 * then runs processClosing, which notifies the optional ClickType handler first and the bool
 * CompletionEvents second, then plays the out animation or destroys the box. The Task-returning
 * ShowMessage overload turns the click into an awaitable ClickType.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GameBase;
using Common;
using Components.Attributes;

namespace Components
{
    public class ConfirmationBox : MonoBehaviour
    {
        [System.Serializable]
        public class TConfirmationBoxEvents : UnityEngine.Events.UnityEvent<bool, System.Object> { }
        /// <summary>
        /// Listeners get true only when OK was clicked; Cancel and Close both report false,
        /// together with the _callback object stored by DoShowMessage.
        /// </summary>
        [HideInInspector]
        public TConfirmationBoxEvents CompletionEvents = new TConfirmationBoxEvents();

        public Text TextMessage;
        public Button BtnClose;
        public Button BtnOK;
        public Button BtnCancel;
        
        [AllowNone]
        public Text TextTimeout;
        [AllowNone]
        public UIAnimation.UIAnimationInOutPlaylist popAnim;

        /// <summary>
        /// Opaque value set once in DoShowMessage and handed unchanged to every CompletionEvents
        /// listener; it may be null.
        /// </summary>
        private object _callback;

        // Use this for initialization
        void Awake()
        {
            // Each button funnels into processClosing, so all close paths share the same
            // notification order and teardown.
            BtnOK.onClick.AddListener(
                    delegate ()
                    {
                        processClosing(ClickType.Ok);
                    }
                );
            
            BtnClose.onClick.AddListener(
                delegate ()
                {
                    processClosing(ClickType.Close);
                }
            );
            
            BtnCancel.onClick.AddListener(
                delegate ()
                {
                    processClosing(ClickType.Cancel);
                }
            );
            
            // Entry animation is optional; without popAnim the box simply appears in place.
            if (_useAnim && popAnim != null)
            {
                popAnim.PlayIn();
            }
        }

        /// <summary>
        /// When false, or when popAnim is absent, processClosing destroys the box at once instead
        /// of playing the out animation.
        /// </summary>
        private bool _useAnim = true;
        
        /// <summary>
        /// Index 0 is the OK label and index 1 the Cancel label; every button set has an entry for
        /// the two-argument ResetBoxButtons.
        /// </summary>
        private Dictionary<ConfirmationBoxButtons, string[]> dictButtonTexts = new Dictionary<ConfirmationBoxButtons, string[]>
        {
            {ConfirmationBoxButtons.YesNo, new[] { "是", "否" } },
            {ConfirmationBoxButtons.Yes, new[] { "确定", "" } },
            {ConfirmationBoxButtons.YesClose, new[] { "确定", "" } },
            {ConfirmationBoxButtons.YesNoClose, new[] { "是", "否" } }
        };

        /// <summary>
        /// Horizontal distance from the centre used for the OK and Cancel buttons in the two-button
        /// layout.
        /// </summary>
        const float cfButtonXOffset = 260.0f;

        public void ResetBoxButtons(ConfirmationBoxButtons buttons, ButtonLayoutType buttonLayoutType)
        {
            var arrText = dictButtonTexts[buttons];
            ResetBoxButtons(buttons, arrText[0], arrText[1], buttonLayoutType);
        }

        public void ResetBoxButtons(ConfirmationBoxButtons buttons, string okText, string cancelText, ButtonLayoutType buttonLayoutType)
        {
            // Cancel is shown only for YesNo and YesNoClose, and Close only for YesClose and
            // YesNoClose; OK is never hidden here.
            BtnCancel.gameObject.SetActive(buttons == ConfirmationBoxButtons.YesNo || buttons == ConfirmationBoxButtons.YesNoClose);
            BtnClose.gameObject.SetActive(buttons == ConfirmationBoxButtons.YesClose || buttons == ConfirmationBoxButtons.YesNoClose);
            
            var rtBtnOK = BtnOK.GetComponent<RectTransform>();
            var rtBtnCancel = BtnCancel.GetComponent<RectTransform>();

            switch (buttons)
            {
                case ConfirmationBoxButtons.YesNo:
                    {
                        // Example: OKButtonOnLeft puts OK at x = -260 and Cancel at x = +260; any
                        // other layout mirrors this. Cancel takes OK's y so both sit on one row.
                        float offset = buttonLayoutType == ButtonLayoutType.OKButtonOnLeft ? -cfButtonXOffset : cfButtonXOffset;
                        rtBtnOK.anchoredPosition = new Vector2(offset, rtBtnOK.anchoredPosition.y);
                        rtBtnCancel.anchoredPosition = new Vector2(-offset, rtBtnOK.anchoredPosition.y);
                    }
                    break;

                // Single-button sets centre OK at x = 0. YesNoClose matches no case, so both
                // buttons keep their prefab positions.
                case ConfirmationBoxButtons.Yes:
                case ConfirmationBoxButtons.YesClose:
                    {
                        rtBtnOK.anchoredPosition = new Vector2(0, rtBtnOK.anchoredPosition.y);
                    }
                    break;
            }

            BtnOK.GetComponentInChildren<Text>().text = okText;
            // The Cancel label is written even when that button is hidden, so an empty string is
            // harmless.
            BtnCancel.GetComponentInChildren<Text>().text = cancelText;
        }

        public enum ClickType
        {
            Ok = 0,
            Cancel = 1,
            Close = 2
        }

        /// <summary>
        /// Optional handler set by DoShowMessage; unlike CompletionEvents it tells Cancel and Close
        /// apart.
        /// </summary>
        private Action<ClickType> onClickBtn;

        void processClosing(ClickType clickType)
        {
            // Called before CompletionEvents, so the awaitable ShowMessage overload completes its
            // task before bool listeners run.
            if (onClickBtn != null)
                onClickBtn(clickType);

            var result = clickType == ClickType.Ok;
            if (CompletionEvents != null)
            {
                CompletionEvents.Invoke(result, _callback);
            }

            // With animation, this method does not destroy the box itself; without it, Clear
            // removes it right away.
            if (_useAnim && popAnim != null)
                popAnim.PlayOut();
            else
                Clear();
        }

        public void Clear()
        {
            // Destroy takes effect at the end of the frame, after the rest of this call has
            // finished.
            Destroy(this.gameObject);
            Resources.UnloadUnusedAssets();
        }

        private static GameObject DoShowMessage(string text, UnityEngine.Events.UnityAction<bool, System.Object> action, System.Object callback, UnityEngine.Events.UnityAction<ConfirmationBox> settingFunc, bool useAnim = true, Action<ClickType> onClickBtn = null)
        {
            // The prefab name comes from PopupConfig for the ConfirmBox system popup; the returned
            // GameObject must carry a ConfirmationBox component.
            var boxGo = PopupConfig.Instance.InstantiatePopup(PopupConfig.GetPopupPrefabName(SystemPopup.ConfirmBox));

            var confirmationBox = boxGo.GetComponent<ConfirmationBox>();

            // Keeps the popup alive when the scene changes while it is open.
            DontDestroyOnLoad(confirmationBox);

            if (settingFunc != null)
            {
                // Runs before _useAnim, _callback and the message are assigned, so setup delegates
                // should only arrange buttons and timeouts.
                settingFunc(confirmationBox);
            }

            confirmationBox._useAnim = useAnim;

            confirmationBox._callback = callback;
            confirmationBox.TextMessage.text = text;

            if (action != null)
            {
                confirmationBox.CompletionEvents.AddListener(action);
            }

            // Replaces any previous handler; null leaves only CompletionEvents to report the
            // click.
            confirmationBox.onClickBtn = onClickBtn;
            
            return boxGo;
        }

        public static void ShowMessage(string text, UnityEngine.Events.UnityAction<bool, System.Object> action, System.Object callback = null, ButtonLayoutType buttonLayoutType = ButtonLayoutType.OKButtonOnRight)
        {
            DoShowMessage(text, action, callback, box =>
            {
                // Always a two-button box with fixed OK and Cancel labels.
                box.ResetBoxButtons(ConfirmationBoxButtons.YesNo, "确定", "取消", buttonLayoutType);
            }, true);
        }

        public static GameObject ShowMessage(string text, UnityEngine.Events.UnityAction<bool, System.Object> action, ConfirmationBoxButtons buttons, System.Object callback = null, ButtonLayoutType buttonLayoutType = ButtonLayoutType.OKButtonOnRight)
        {
            return DoShowMessage(text, action, callback, box =>
            {
                // Labels come from dictButtonTexts, so buttons must have an entry there.
                box.ResetBoxButtons(buttons, buttonLayoutType);
            }, true);
        }

        public static void ShowMessage(string text, UnityEngine.Events.UnityAction<bool, System.Object> action, ConfirmationBoxButtons buttons, string okText, string cancelText, System.Object callback = null, bool useAnim = true, ButtonLayoutType buttonLayoutType = ButtonLayoutType.OKButtonOnRight)
        {
            DoShowMessage(text, action, callback, box =>
            {
                box.ResetBoxButtons(buttons, okText, cancelText, buttonLayoutType);
            }, true);
        }

        public static GameObject ShowMessageWithTimeout(string text, UnityEngine.Events.UnityAction<bool, System.Object> action, string okText, string cancelText, float timeoutSec, bool defaultAction, System.Object callback = null, ButtonLayoutType buttonLayoutType = ButtonLayoutType.OKButtonOnRight)
        {
            return DoShowMessage(text, action, callback, box =>
            {
                // 设定按钮
                box.ResetBoxButtons(ConfirmationBoxButtons.YesNo, okText, cancelText, buttonLayoutType);
                // 设定超时
                box.SetTimeout(timeoutSec, defaultAction);
            }, useAnim: true);
        }

        public static async Task<ClickType> ShowMessage(string msg, string okText, string cancelText = "", bool isShowClose = false)
        {
            var tcs = new TaskCompletionSource<ClickType>();
            var hasCancelText = !string.IsNullOrEmpty(cancelText);
            ConfirmationBoxButtons buttons;
            // Empty cancelText hides Cancel and isShowClose adds Close; e.g. ("ok", "", true)
            // gives YesClose, ("ok", "no", false) gives YesNo.
            if (hasCancelText && isShowClose)
                buttons = ConfirmationBoxButtons.YesNoClose;
            else if (!hasCancelText && isShowClose)
                buttons = ConfirmationBoxButtons.YesClose;
            else if (hasCancelText && !isShowClose)
                buttons = ConfirmationBoxButtons.YesNo;
            else
                buttons = ConfirmationBoxButtons.Yes;

            // No bool listener and no callback object: the result arrives only through the
            // ClickType handler below.
            DoShowMessage(msg, null, null, box =>
            {
                box.ResetBoxButtons(buttons, okText, cancelText, ButtonLayoutType.OKButtonOnRight);
            }, useAnim: true, clickType =>
            {
                // Completes the awaited task with the exact button pressed, so Close can be told
                // apart from Cancel.
                tcs.SetResult(clickType);
            });
            return await tcs.Task;
        }

        void SetTimeout(float timeoutSec, bool defaultAction)
        {
            // A zero or negative timeout leaves both buttons and TextTimeout untouched.
            if (timeoutSec > 0.0f)
            {
                // defaultAction picks which button carries the ButtonTimeout: OK when true, Cancel
                // when false.
                var button = defaultAction ? BtnOK : BtnCancel;
                var scTimeout = button.gameObject.AddComponent<Common.ButtonTimeout>();
                var rt = button.GetComponent<RectTransform>();
                // Places the label near the button's right edge; e.g. a button at x = 260 that is
                // 200 wide puts it at 260 + 100 - 25 = 335, same y.
                TextTimeout.rectTransform.anchoredPosition = new Vector2(rt.anchoredPosition.x + rt.rect.width / 2 - 25, rt.anchoredPosition.y);
                TextTimeout.gameObject.SetActive(true);

                scTimeout.m_button = button;
                scTimeout.m_showingText = TextTimeout;

                scTimeout.StartTimeout(timeoutSec);
            }
        }
    }
}
