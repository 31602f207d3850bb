/*
 * Renders the login panel from a Model. Each UpdateModel call rewrites the input texts, rebinds
 * every button to the model's callbacks and rebuilds the recent-account UI. Register buttons
 * appear only for non-null register callbacks and, like the login button, first check the matching
 * agreement toggle while that agreement panel is showing. On Windows, recent names fill a dropdown
 * that writes into the user-name input; elsewhere a row is created per recent account, and those
 * rows log in with a stored password hash instead of a typed password.
 */
using System;
using Common;
using Components.Browser;
using Components.UI;
using Components.UIAnimation;
using GameBase;
using GameBase.EngineImport;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Components.Login
{
    public class LoginView : ModelingViewInTime<LoginView.Model>
    {
        /// <summary>
        /// Agreement toggle plus privacy and user-terms buttons; VerifyAgreement enforces the
        /// toggle only while Root is active in the hierarchy.
        /// </summary>
        [Serializable]
        class AgreementView
        {
            public GameObject Root;
            public Toggle toggle;
            public FlagView btnPrivacy;
            public FlagView btnUserTerms;
        }
        /// <summary>
        /// Pushed in through UpdateModel. onLogin receives (userName, password, passwordMd5): the
        /// form sends the typed password with an empty hash, and a recent-account row sends a null
        /// password with its stored hash. onRemberPassword receives (confirmMsg, typed user name,
        /// typed password).
        /// </summary>
        [Serializable]
        public class Model
        {
            public bool isShow;
            public bool isPC;
            public string userName;
            public string password;
            public bool isRemberPassword;
            public Action<string, string, string> onRemberPassword;
            public Action<string, string, string> onLogin;
            public Action<string> onResetPassword;
            public Action onRegister;
            public Action onRegisterWithPhone;
            public Action onRegisterWithWechat;
            public Action onRegisterWithApple;
            public Action onRegisterWithQQ;
            public Action onClose;
            public Action<string> onEditUserName;
            public Action onEditPassword;
            public bool playAutoFillEffect;
            public bool showHealthyGame;
            public bool showAgreePrivacyForLogin;
            public bool showAgreePrivacyForRegister;
            public bool showRegisterTitle;
            public Action onClickPrivacy;
            public Action onClickUserAgreement;
        }

        #region Public Variables
        [SerializeField] TInputItem InputUserName = null;    //账号名输入框
        [SerializeField] TInputItem InputPassword = null;    //密码输入框

        [SerializeField] Text TextResult = null;

        [SerializeField] OrderDropdown UserNameDropdown = null;

        [SerializeField] FlagView loginButton = null;
        [SerializeField] FlagView resetPasswordButton = null;
        [SerializeField] FlagView registerButton = null;
        [SerializeField] FlagView registerWithPhoneButton = null;
        [SerializeField] FlagView registerWithWechatButton = null;
        [SerializeField] FlagView registerWithQQButton = null;
        [SerializeField] FlagView registerWithAppleButton = null;
        [SerializeField] FlagView cancelButton = null;

        /// <summary>
        /// Container, prefab and empty-list placeholder for the recent-account rows that are built
        /// outside Windows.
        /// </summary>
        [SerializeField] private Transform _recentRoot = null;
        [SerializeField] private LoginRecentAccount _recentItemPrefab = null;
        [SerializeField] private GameObject _recentPlaceholder = null;

        [SerializeField] private ZenFulcrum.EmbeddedBrowser.Browser browser;

        [SerializeField] private FlagView rememberPasswordCheckbox;
        [SerializeField] private FlagView rememberPasswordUI;

        [SerializeField] private UIAnimationPlaylist autoFillEffect;
        /// <summary>
        /// 登录表单
        /// </summary>
        [SerializeField] private GameObject loginFormGO;
        /// <summary>
        /// 登录账号展示
        /// </summary>
        [SerializeField] private GameObject recentGO;
        /// <summary>
        /// 健康游戏
        /// </summary>
        [SerializeField] private GameObject healthGameGO;
        /// <summary>
        /// 注册标题
        /// </summary>
        [SerializeField] private GameObject registerTitleGo;
        
        [SerializeField] private AgreementView loginAgreement;
        [SerializeField] private AgreementView registerAgreement;
        /// <summary>
        /// Rich-text warning passed as the first argument of onRemberPassword when the
        /// remember-password checkbox is clicked.
        /// </summary>
        const string confirmMsg = "<size=50>请确定您现在处于安全的电脑环境中，您的登陆密码将保存在该台电脑上！</size>\n" +
                                       "<color=#f5f373><size=36>（非安全环境：网吧或别人家的电脑等）</size></color>";


        #endregion

        #region Private Variables
        /// <summary>
        /// Last model shown with isShow set; OnLoginClicked calls its onLogin, so a shown model is
        /// needed before login can be clicked.
        /// </summary>
        Model currentModel = null;

        /// <summary>
        /// Maximum number of dropdown entries, and also the divisor when the dropdown template
        /// height is scaled.
        /// </summary>
        private static readonly int kUserNameDropdownLimit = 4;
        /// <summary>
        /// Designed template height, captured from the first dropdown that is built. It is static,
        /// so one value serves every LoginView, and later rewrites of sizeDelta never replace it.
        /// </summary>
        private static float Template_height0 = 0f;
        #endregion

        #region MonoBehaviour API
        /// <summary>
        /// Both inputs clear the result text when they are selected.
        /// </summary>
        void Awake()
        {
            InputUserName.Init(OnInputFieldSelectedEvent);
            InputPassword.Init(OnInputFieldSelectedEvent);
        }

        #endregion

        #region Public API

        /// <summary>
        /// Returns early when hidden and leaves currentModel unchanged. Otherwise the value-change
        /// listeners are removed before the texts are set, so these assignments don't call
        /// onEditUserName or onEditPassword and repeated updates don't stack listeners; the
        /// listeners are added again near the end.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;

            currentModel = model;

            InputUserName.InputFieldItem.onValueChanged.RemoveAllListeners();
            InputPassword.InputFieldItem.onValueChanged.RemoveAllListeners();
            InputUserName.Text = model.userName;
            InputPassword.Text = model.password;

            // 30000 + 2111 = 32111. OrderDropdown gives the opened list's Canvas this sorting
            // order, so the list draws above canvases with a lower order.
            UserNameDropdown.defaultSortingOrder = 30000 + 2111;

            // Reads the user-name input at click time, not the user name from the model.
            resetPasswordButton.SetSingleListener(() => model.onResetPassword(InputUserName.Text));

            loginFormGO.SetActive(model.onRegister != null);
            recentGO.SetActive(model.onRegister != null);
            healthGameGO.SetActive(model.showHealthyGame);

            // Each register button shows only when its callback exists; WrapRegister adds the
            // registration agreement check.
            registerButton.Show(model.onRegister != null);
            registerButton.SetSingleListener(WrapRegister(model.onRegister));
            registerWithPhoneButton.Show(model.onRegisterWithPhone != null);
            registerWithPhoneButton.SetSingleListener(WrapRegister(model.onRegisterWithPhone));
            registerWithWechatButton.Show(model.onRegisterWithWechat != null);
            registerWithWechatButton.SetSingleListener(WrapRegister(model.onRegisterWithWechat));
            registerWithQQButton.Show(model.onRegisterWithQQ != null);
            registerWithQQButton.SetSingleListener(WrapRegister(model.onRegisterWithQQ));
            registerWithAppleButton.Show(model.onRegisterWithApple != null);
            registerWithAppleButton.SetSingleListener(WrapRegister(model.onRegisterWithApple));

            // model.onClose is read at click time and must be set.
            cancelButton.SetSingleListener(() => model.onClose());
            loginButton.SetSingleListener(OnLoginClicked);

            // The browser and the remember-password UI are used only when isPC is set; otherwise
            // neither the URL nor the checkbox listener is assigned.
            browser.transform.parent.gameObject.SetActive(model.isPC);
            rememberPasswordUI.Show(model.isPC);
            if (model.isPC)
            {
                browser.SetNewWindowHandler(ZenFulcrum.EmbeddedBrowser.Browser.NewWindowAction.Redirect,
                                        new InnerBrowserOpener());
                browser.Url = "https://www.gameportal.example/ad/appentry.html";
                // The checkbox forwards the warning text and whatever is typed at click time; its
                // shown state follows isRemberPassword.
                rememberPasswordCheckbox.SetSingleListener(() => model.onRemberPassword(confirmMsg, InputUserName.Text, InputPassword.Text));
                rememberPasswordCheckbox.Show(model.isRemberPassword);
            }

            // Runs after the input texts are set, because the Windows dropdown reads
            // InputUserName.Text to pick its selected entry.
            UpdateRecentlyAccounts(model);

            // Added last, so only later changes reach the model callbacks, whether typed by the
            // user or written by picking a dropdown entry.
            InputUserName.InputFieldItem.onValueChanged.AddListener((string userName) => model.onEditUserName(userName));
            InputPassword.InputFieldItem.onValueChanged.AddListener((string _) => model.onEditPassword());

            if (model.playAutoFillEffect)
            {
                autoFillEffect.Play();
            }

            registerTitleGo.SetActive(model.showRegisterTitle);

            // Each update resets a shown agreement toggle to off without raising its event, so the
            // user must tick it again after every update.
            registerAgreement.Root.SetActive(model.showAgreePrivacyForRegister);
            if (model.showAgreePrivacyForRegister)
            {
                registerAgreement.btnPrivacy.SetSingleListener(model.onClickPrivacy.ToUnityAction());
                registerAgreement.btnUserTerms.SetSingleListener(model.onClickUserAgreement.ToUnityAction());
                registerAgreement.toggle.SetIsOnWithoutNotify(false);
            }

            loginAgreement.Root.SetActive(model.showAgreePrivacyForLogin);
            if (model.showAgreePrivacyForLogin)
            {
                loginAgreement.btnPrivacy.SetSingleListener(model.onClickPrivacy.ToUnityAction());
                loginAgreement.btnUserTerms.SetSingleListener(model.onClickUserAgreement.ToUnityAction());
                loginAgreement.toggle.SetIsOnWithoutNotify(false);
            }
        }

        /// <summary>
        /// The agreement is checked before the inputs, so an unticked box blocks login even when
        /// the fields are empty; the hash argument is empty because the typed password is sent.
        /// </summary>
        public void OnLoginClicked()
        {
            if (!VerifyAgreement(loginAgreement)) return;
            if (!VerifyInputData()) return;
            currentModel.onLogin(InputUserName.Text, InputPassword.Text, string.Empty);
        }
        #endregion
        // 设置结果信息
        void SetResultInfo(string text)
        {
            TextResult.text = text;
        }

        /// <summary>
        /// 验证输入数据
        /// </summary>
        bool VerifyInputData()
        {
            // The user name is checked first, so at most one message is shown, and the password is
            // checked only when the name is valid.
            if (!InputUserName.IsValid)
            {
                SetResultInfo(GameMsgBase.csRegEmptyUser);
                return false;
            }

            if (!InputPassword.IsValid)
            {
                SetResultInfo(GameMsgBase.csRegEmptyPassword);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes when the view or its Root is null, when Root is inactive in the hierarchy, or
        /// when the toggle is null; it fails, with a message box, only for a visible and unticked
        /// toggle.
        /// </summary>
        private bool VerifyAgreement(AgreementView view)
        {
            if (view?.Root != null && view.Root.activeInHierarchy)
            {
                if (view.toggle != null && !view.toggle.isOn)
                {
                    MessageBox.ShowMessage("请先勾选同意用户协议和隐私政策", null, null);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A null callback stays null. Otherwise the returned action checks the registration
        /// agreement, not the login one, at click time.
        /// </summary>
        UnityAction WrapRegister(Action registerAction)
        {
            if (registerAction == null) return null;
            return () =>
            {
                if (!VerifyAgreement(registerAgreement)) return;
                registerAction();
            };
        }

        // 输入框选中时清空错误信息
        void OnInputFieldSelectedEvent(BaseEventData eventData)
        {
            SetResultInfo("");
        }

        /// <summary>
        /// On Windows the dropdown is rebuilt from scratch; otherwise the rows are destroyed and
        /// created again. In both cases the source is the archive's recent accounts.
        /// </summary>
        private void UpdateRecentlyAccounts(Model model)
        {
            var RecentAccounts = App.gameArchive.RecentAccounts;
            if (FeatureConfig.IsWindows)
            {
                UserNameDropdown.onValueChanged.RemoveAllListeners();
                UserNameDropdown.options.Clear();

                UserNameDropdown.gameObject.SetActive(RecentAccounts.Count() > 0);
                if (RecentAccounts.Count() > 0)
                {
                    // Candidate order: the last login name first, then the recent names. The
                    // model's name and the typed name are each put in front when missing, the
                    // typed name last, so it ends up first. Example: last login x, recents a and
                    // b, model M and typed T give t, m, x, a, b, and only the first four become
                    // options.
                    List<string> LastLoginAccount = new List<string>();
                    LastLoginAccount.Add(App.gameArchive.LastLoginInfo.userName);
                    foreach (TLoginInfo RecentAccount in RecentAccounts)
                    {
                        LastLoginAccount.Add(RecentAccount.userName);
                    }

                    // Only these two names are lower-cased before the exact IndexOf match; the
                    // archive names are compared as stored.
                    string modelUserName = String.IsNullOrEmpty(model.userName) ? String.Empty : model.userName.ToLower();
                    if (!String.IsNullOrEmpty(modelUserName) && LastLoginAccount.IndexOf(modelUserName) < 0)
                    {
                        LastLoginAccount.Insert(0, modelUserName);
                    }

                    string inputUserNameText = String.IsNullOrEmpty(InputUserName.Text) ? String.Empty : InputUserName.Text.ToLower();
                    if (!String.IsNullOrEmpty(inputUserNameText) && LastLoginAccount.IndexOf(inputUserNameText) < 0)
                    {
                        LastLoginAccount.Insert(0, inputUserNameText);
                    }

                    foreach (string user in LastLoginAccount)
                    {
                        if (UserNameDropdown.options.Count >= kUserNameDropdownLimit)
                        {
                            break;
                        }

                        var option = new ExOptionData();
                        option.text = user;
                        UserNameDropdown.options.Add(option);
                        // The entry that matches the typed name becomes the selected value; in the
                        // example above that is index 0.
                        if (option.text == inputUserNameText) {
                            UserNameDropdown.value = UserNameDropdown.options.Count - 1;
                        }
                    }

                    // A child named Template must exist. Its height scales with the option count:
                    // a designed height of 200 with 2 options gives 200 * 2 / 4 = 100.
                    RectTransform Template = UserNameDropdown.transform.Find("Template").GetComponent<RectTransform>();
                    Vector2 v = Template.sizeDelta;
                    if (Template_height0 <= 0)
                    {
                        Template_height0 = v.y;
                    }

                    var new_height = Template_height0 * UserNameDropdown.options.Count / kUserNameDropdownLimit;
                    Template.sizeDelta = new Vector2(v.x, new_height);
                    // Picking an entry other than the name typed at rebuild time writes that entry
                    // into the input and clears the password.
                    UserNameDropdown.onValueChanged.AddListener((int index) =>
                    {
                        ExOptionData option = (ExOptionData)UserNameDropdown.options[index];
                        if (inputUserNameText != (option.text))
                        {
                            InputUserName.Text = (option.text);
                            InputPassword.Text = ("");
                        }
                    });
                    UnityImport.AddUIEventTrigger(InputUserName.InputFieldItem.gameObject, EventTriggerType.PointerDown, (e) => {
                        UserNameDropdown.Hide();
                    });
                }
            }
            else
            {
                UserNameDropdown.gameObject.SetActive(false);
                _recentRoot.DestroyChildren();
                _recentPlaceholder.SetActive(RecentAccounts.Count() <= 0);
                foreach (TLoginInfo deviceLoginInfo in RecentAccounts)
                {
                    var recentView = Object.Instantiate(_recentItemPrefab, _recentRoot, false);
                    // Row login sends a null password with the stored hash. Deleting removes the
                    // account from the archive and then rebuilds this list by calling this method
                    // again.
                    recentView.Init(deviceLoginInfo, (string userName, string pwdMd5) => model.onLogin(userName, null, pwdMd5), deleteTarget =>
                    {
                        App.gameArchive.deleteRecentAccount(deleteTarget);
                        UpdateRecentlyAccounts(model);
                    });
                    recentView.gameObject.SetActive(true);
                }
            }
        }
    }
}
