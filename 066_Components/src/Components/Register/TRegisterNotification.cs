/*
 * Controls the result box shown after a registration attempt. SetRegisterResult stores the result
 * and shows either the success or the failure panel with the server message. Each button then
 * hands control back through one of the two actions given to Init, which must run before any
 * click. The success buttons pass the stored result with either auto-login or no action.
 */
using GameBase;
using GameBase.EngineImport;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Register
{
    [System.Serializable]
    public class TRegisterNotification
    {
        public GameObject NotificationBox;      // 最外层的盒子
        public GameObject NotificationSuccess;  // 成功时弹出的窗口
        public GameObject NotificationFailure;  // 失败时弹出的窗口
        public Button BtnRetry;                 // 失败时的重试按钮
        public Button BtnLogin;                 // 成功时直接登录按钮
        public Button BtnSuccessClose;          // 成功时关闭窗口
        public Button BtnFailureClose;          // 失败时关闭窗口按钮
        public Text TextSuccess;                // 成功时的标题栏
        public Text TextFailure;                // 失败时的标题栏

        // 状态变量
        private TRegisterResult m_Result;
        /// <summary>
        /// Takes a retry flag; both failure buttons pass false.
        /// </summary>
        private UnityAction<bool> m_FailureAction;
        private UnityAction<TRegAction, TRegisterResult> m_SuccessAction;
        
        public void Init(UnityAction<bool> failureAction, UnityAction<TRegAction, TRegisterResult> successAction)
        {
            BtnRetry.onClick.AddListener(OnBtnRetry);
            BtnFailureClose.onClick.AddListener(OnBtnFailureClose);
            BtnLogin.onClick.AddListener(OnBtnLogin);
            BtnSuccessClose.onClick.AddListener(OnBtnSuccessClose);

            m_FailureAction = failureAction;
            m_SuccessAction = successAction;
        }

        /// <summary>
        /// Only the success path reports an analytics event here.
        /// </summary>
        public void SetRegisterResult( TRegisterResult result )
        {
            m_Result = result;
            NotificationSuccess.SetActive(result.isSucc);
            NotificationFailure.SetActive(!result.isSucc);

            if (result.isSucc)
            {
                TextSuccess.text = result.message;
                GA.Report(GADesigns.AccessPageRegSucc, "enter");
            }
            else
            {
                TextFailure.text = result.message;
            }
        }

        public void SetActive(bool isActive)
        {
            NotificationBox.SetActive(isActive);
        }
        
        /// <summary>
        /// Makes the same call as the close button, with isRetry false, so the owner hides the box
        /// and refreshes the code without resubmitting.
        /// </summary>
        private void OnBtnRetry()
        {
            m_FailureAction(false);
        }

        private void OnBtnFailureClose()
        {
            m_FailureAction(false);
        }
        
        private void OnBtnLogin()
        {
            // The login analytics event is reported after the success action has run.
            m_SuccessAction(TRegAction.raAutoLogin, m_Result);
            
            GA.Report(GADesigns.AccessPageRegSucc, "login");
        }

        private void OnBtnSuccessClose()
        {
            GA.Report(GADesigns.AccessPageRegSucc, "exit");

            m_SuccessAction(TRegAction.raNothing, m_Result);
        }
    }
}
