/*
 * Drives a two-page registration popup: page 0 takes a user name and password, page 1 takes an ID
 * number, real name, verification code and agreement consent. Next waits about five seconds at
 * most for a page's pending checks, then advances only if every check item on that page is valid.
 * On the last page, Next submits through RegisterComm and shows the outcome in the notification
 * box. activityIndex is the shared page cursor; navigation, the fields sent and the analytics page
 * reported all read it. Callers follow the flow through the start, cancel and completion
 * UnityEvents.
 */
using System.Collections;
using Common;
using GameBase;
using GameBase.EngineImport;
using Nornerio.ClojureTool;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;
using Random = UnityEngine.Random;

namespace Components.Register
{
    [System.Serializable]
    public class TNewRegisterGenericEvents : UnityEvent<NewRegisterScenes> { }
    [System.Serializable]
    public class TNewRegisterResultEvents : UnityEvent<NewRegisterScenes, TRegAction, TRegisterResult> { }

    public class NewRegisterScenes : MonoBehaviour
    {
        public RegisterComm RegWWW;                     // 提交用的资源，保存用户信息以及网站相关属性
        public GameObject[] PageItems;                  // 控制页面显示的对象列表，后面逐渐变为固定式。

        // First page
        public TCheckItem CheckItemUser;                // 账号
        public TPasswordItem CheckItemPassword;         // 密码
        public Button BtnPrev;                          // 上一页
        public Button BtnNext;                          // 下一页
        public Button BtnClose;                         // 关闭

        // Second page
        public TCheckItem CheckItemIdentifer;           // 身份证
        public TCheckItem CheckItemRealName;            // 姓名
        public TVerifyCodeItem CheckItemVerifyCode_Page1;    // page 1 验证码
        public Button BtnAgreement;
        public Button BtnPrivacy;
        public Toggle ToggleAgreement;
        public GameObject AgreementWarning;
        public GameObject ButtonVerifyCode1; // 按钮
        public Button BtnPrev1;                         // 上一页
        public Button BtnNext1;                         // 下一页
        public Button BtnClose1;                        // 关闭

        // 注册结果通知面板，包括：成功和失败两个类型
        public TRegisterNotification NotificationBox;
        
        /// <summary>
        /// Built in InitPages in parallel with PageItems; entry i holds the check items of page i.
        /// </summary>
        private RegisterPage[] Pages;                   // 保存所有的页面控制状态
        /// <summary>
        /// Becomes -1 after a successful registration, which hides every page; going back from page
        /// 0 also makes it -1 and cancels.
        /// </summary>
        private int activityIndex;                      // 当前的显示的页面
        private CanvasGroup m_CanvasGroup;              // Cavnas的Group

        // 动作事件
        public TNewRegisterGenericEvents StartEvents = new TNewRegisterGenericEvents();
        public TNewRegisterGenericEvents CancelEvents = new TNewRegisterGenericEvents();
        public TNewRegisterResultEvents CompletionEvents = new TNewRegisterResultEvents();
        
        private class GANavAction
        {
            public const string Enter = "enter";
            public const string Prev = "prev";
            public const string Next = "next";
            public const string Exit = "exit";
        }

        RegisterInfoVerify m_regVerify;
        /// <summary>
        /// Hides the verify-code button and takes the shared verifier before Start wires the checks
        /// to it.
        /// </summary>
        void Awake(){
            if(ButtonVerifyCode1 != null){
                ButtonVerifyCode1.SetActive(false);
            }
            this.m_regVerify = RegisterInfoVerify.Instance;
        }
        
        // Use this for initialization
        void Start()
        {
            // 状态同步
            StartEvents.Invoke(this);

            // 获取自己的CanvasGroup
            m_CanvasGroup = GetComponent<CanvasGroup>();
            // Added when missing so the popup always has a CanvasGroup.
            if (m_CanvasGroup == null)
            {
                m_CanvasGroup = gameObject.AddComponent<CanvasGroup>();
            }
            
            // 先执行注册信息初始化, 加载注册细化控件
            CheckItemUser.Init(m_regVerify.VerifyUserName);
            CheckItemPassword.Init(m_regVerify.VerifyPassword);
            
            // First page event
            BtnPrev.onClick.AddListener(OnPrevPageClicked);
            BtnNext.onClick.AddListener(OnNextPageClicked);
            BtnClose.onClick.AddListener(OnBtnClose);
            
            // Second page event
            CheckItemIdentifer.Init(m_regVerify.VerifyIdentifer);
            CheckItemRealName.Init(m_regVerify.VerifyRealName);
            CheckItemVerifyCode_Page1.Init(m_regVerify.VerifyCode, OnBtnRefeshCode);
            BtnPrev1.onClick.AddListener(OnPrevPageClicked);
            BtnNext1.onClick.AddListener(OnNextPageClicked);
            BtnClose1.onClick.AddListener(OnBtnClose);
            BtnAgreement.onClick.SetListener(OnBtnAgreementClicked);
            BtnPrivacy.onClick.SetListener(OnBtnPrivacyClick);
            ToggleAgreement.onValueChanged.AddListener(OnToggleAgreementValueChanged);

            // Notification Box
            NotificationBox.Init(OnRegFailure, OnRegSuccess);

            // 最后处理注册窗口
            InitPages();
        }

        // 显示当前的页面及初始状态设置
        void InitPages()
        {
            // 强制刷新一次当前的所有验证码
            OnBtnRefeshCode();

            // 显示当前页面
            SetActivePage();

            // 隐藏掉弹出窗口
            NotificationBox.SetActive(false);
            
            // 分页面控制检查，针对Page1与Page2来说，是需要共同提交密码
            Pages = new RegisterPage[PageItems.Length];

            // One page state per page object; the lines below index 0 and 1 directly, so PageItems
            // needs at least two entries.
            for (int i = 0; i < PageItems.Length; ++i)
            {
                Pages[i] = new RegisterPage();
            }

            // 设置每个子页面所需要进行实际检查的元素
            Pages[0].SetCheckItemEffective(CheckItemUser, true);
            Pages[0].SetCheckItemEffective(CheckItemPassword, true);
            Pages[1].SetCheckItemEffective(CheckItemIdentifer, true);
            Pages[1].SetCheckItemEffective(CheckItemRealName, true);
            Pages[1].SetCheckItemEffective(CheckItemVerifyCode_Page1, true);
            // Shows the warning at once if the agreement toggle starts unchecked.
            UpdateAgreementWarning();
        }
        
        void OnToggleAgreementValueChanged(bool isCheck)
        {
            UpdateAgreementWarning();
        }
        
        // 刷新验证码
        private void OnBtnRefeshCode()
        {
            // The code field is cleared only when RefreshVerifyCode returns true; the new code
            // arrives later through didReceiveRefreshVerifyCode.
            if(RegWWW.RefreshVerifyCode(didReceiveRefreshVerifyCode))
            {
                CheckItemVerifyCode_Page1.Clear();                                 // 清除已有的内容
            }
        }

        void OnBtnAgreementClicked()
        {
            Browser.BrowserHelper.OpenURL(App.database.gameConfig.App.SubConfig.privacyPolicies.UserAgreementUrl,
                "", "返回游戏");
        }

        void OnBtnPrivacyClick()
        {
            Browser.BrowserHelper.OpenURL(App.database.gameConfig.App.SubConfig.privacyPolicies.PrivacyPolicyUrl, 
                "", "返回游戏");
        }

        void UpdateAgreementWarning()
        {
            // The warning is visible exactly while the agreement is unchecked; page 1 also counts
            // as invalid during that time.
            AgreementWarning.SetActive(!ToggleAgreement.isOn);
        }

        void OnBtnClose()
        {
            // Reports an exit for the current page and hands control to the cancel listeners;
            // nothing is destroyed here.
            ReportGAPageAction(GANavAction.Exit);
            CancelEvents.Invoke(this);
        }

        void OnPrevPageClicked()
        {
            TextLog.writeLine(TLogType.ltAssert, "OnPrevPageClicked  activityIndex = " + activityIndex.ToString());
            ReportGAPageAction(GANavAction.Prev);
            
            // 回退
            --activityIndex;
            // Going back from page 0 moves the cursor to -1 and cancels instead of showing a page.
            if (activityIndex >= 0)
            {
                SetActivePage();
            }
            else if (activityIndex < 0)
            {
                CancelEvents.Invoke(this);
            }
        }

        /// <summary>
        /// Out-of-range indices count as invalid. Page 1 also needs the agreement toggle on; for
        /// example, all fields valid with the toggle off gives false.
        /// </summary>
        bool getPageIsValid(int index)
        {
            if (index < 0 || index >= PageItems.Length)
                return false;
            
            var valid = Pages[index].IsValid;
            if (index == 1)
                valid = valid && ToggleAgreement.isOn;

            return valid;
        }
        
        bool getPageIsChecking(int index)
        {
            if( index < 0 || index >= PageItems.Length)
                return false;

            return Pages[index].IsChecking;
        }

        void OnNextPageClicked()
        {
            TextLog.writeLine(TLogType.ltAssert, "OnNextPageClicked activityIndex = " + activityIndex.ToString());
            // Rejects -1, the state after a successful registration, and any other out-of-range
            // cursor.
            if (activityIndex < 0 || activityIndex >= PageItems.Length)
            {
                TextLog.writeLine(TLogType.ltError, "OnNextPageClicked Error: " + activityIndex.ToString());
                return;
            }
            
            // Runs as a coroutine so it can wait on asynchronous checks across frames.
            StartCoroutine(OnNext());
        }
        
        IEnumerator OnNext()
        {
            // 先启动检查器
            if(getPageIsChecking(activityIndex))
            {
                // Allows 51 polls of 0.1 s each, so the wait ends after about 5.1 s even if a
                // check is still pending; the page is then judged on its current validity.
                int times = 50;
                Waiting.CreateInstance("校验中...");
                while(getPageIsChecking(activityIndex) && times >= 0)
                {
                    --times;
                    yield return new WaitForSeconds(0.1f);
                }

                Waiting.ClearInstance();
            }

            // 再确认是否有效
            if (getPageIsValid( activityIndex ))
            {
                ReportGAPageAction(GANavAction.Next);
                
                // On the last page Next submits instead of advancing. The cursor stays put, and
                // ProcessRegister reads it to decide whether to include the page 1 fields.
                if (activityIndex + 1 >= PageItems.Length)
                {
                    ProcessRegister();
                    yield break;
                }
                
                // 向下
                ++activityIndex;
                
                SetActivePage();
                
                // Entering page 1 fetches a code only if none is loaded yet.
                if(activityIndex == 1 && !CheckItemVerifyCode_Page1.HasCode)
                {
                    OnBtnRefeshCode();
                }
            }
            else
            {
                TextLog.writeLine(TLogType.ltAssert, "OnNextPageClicked: Invalid.");
                // Focuses the first invalid item on the page and shows the hint there.
                Pages[activityIndex].HintInvalidItem("请输入有效内容!");
            }
        }

        // 设置当前的激活的页面
        void SetActivePage()
        {
            // With the cursor at -1, every page is hidden.
            for (int i = 0; i < PageItems.Length; ++i)
            {
                PageItems[i].SetActive(activityIndex == i);
            }
            
            ReportGAPageAction(GANavAction.Enter);
        }

        // 开始执行注册
        void ProcessRegister()
        {
            // 注册用户
            TRegisterData data = new TRegisterData();
            data.Clear();
            data.UserName = CheckItemUser.InputValue;
            data.Password = CheckItemPassword.InputValue;
            // Identity fields and the code token are sent only when the cursor is on page 1.
            if ( activityIndex == 1 )
            {
                data.Identifer = CheckItemIdentifer.InputValue;
                data.RealName = CheckItemRealName.InputValue;
                data.Token = CheckItemVerifyCode_Page1.Token;
            }
            RegWWW.Register( data, didReceiveRegister);
            // The overlay is removed again in didReceiveRegister.
            Waiting.CreateInstance("正在连接，请稍后...");
        }

        // 注册结果处理
        public void didReceiveRegister(TRegisterResult result)
        {
            Waiting.ClearInstance();
            // Success moves the cursor to -1 and hides both pages behind the notification; failure
            // keeps the current page so the user can correct it.
            if (result.isSucc)
            {
                activityIndex = -1;
                SetActivePage();
            }
            NotificationBox.SetActive(true);
            NotificationBox.SetRegisterResult(result);
        }

        // 点击第二页按钮的时候调用的
        public void OnSecondVerifyCodeButtonClicked()
        {
            // 显示验证码按钮
            CheckItemVerifyCode_Page1.SetIsUp (true );
        }

        // 刷新验证码
        public void didReceiveRefreshVerifyCode( TCodeData data )
        {
            // 刷新验证码
            CheckItemVerifyCode_Page1.SetData(data);
        }

        // 注册失败的处理
        public void OnRegFailure(bool isRetry)
        {
            NotificationBox.SetActive(false);
            // A fresh verification code is requested before any resubmission.
            OnBtnRefeshCode();
            // isRetry true submits the same input again immediately.
            if (isRetry)
            {
                ProcessRegister();
            }
        }

        // 注册成功的处理
        public void OnRegSuccess(TRegAction action, TRegisterResult result)
        {
            NotificationBox.SetActive(false);
            // Listeners receive raAutoLogin or raNothing from the notification box, together with
            // the server result.
            CompletionEvents.Invoke(this, action, result);
        }

        /// <summary>
        /// Returns null without creating anything when registerUrl is empty. The popup prefab must
        /// carry a RegisterComm component, which receives the game sign, UDID and both URLs.
        /// </summary>
        public static NewRegisterScenes createRegister(string gameSign, string udid, 
            string registerUrl, string fetchCodeUrl)
        {
            if (string.IsNullOrEmpty(registerUrl))
            {
                TextLog.writeLine(TLogType.ltError, "registerUrl is empty!");
                return null;
            }
            
            NewRegisterScenes regScene
                = PopupConfig.Instance.InstantiatePopup<NewRegisterScenes>();
            RegisterComm rcObj = regScene.GetComponent<RegisterComm>();

            rcObj.GameSign = gameSign;
            rcObj.UDID = udid;
            rcObj.RegisterUrl = registerUrl;
            rcObj.FetchCodeUrl = fetchCodeUrl;

            return regScene;
        }

        public static void closeRegister(NewRegisterScenes sender)
        {
            sender.RegWWW = null;
            // Destroys the popup and then asks Unity to unload assets that are no longer
            // referenced.
            GameObject.Destroy(sender.gameObject);
            Resources.UnloadUnusedAssets();
        }
        
        private void ReportGAPageAction(string action)
        {
            // A cursor of -1 or 0 reports to the registration page; anything higher reports to the
            // identification page.
            var pageNav = activityIndex <= 0
                ? GADesigns.AccessPageRegistration
                : GADesigns.AccessPageIdentification;
                
            GA.Report(pageNav, action);
        }
    }
}
