/*
 * New-password step of the reset-password flow. UpdateModel shows or hides the view, binds Next to
 * OnConfirm and Close to the model, and shows the user name and an optional title. It clears both
 * password fields, rebinds their tip-clearing listeners and shows the model's tip. OnConfirm
 * validates the two inputs before handing the password to OnNext. RunTestModel lets the
 * inspector's testModel drive the view without the real flow.
 */
using Cheers;
using Components.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Components.ResetPassword
{
    /// <summary>用户忘记密码-新版设定密码流程-输入新密码</summary>
    public class ResetPasswordNewPassword : ModelingViewInTime<ResetPasswordNewPassword.Model>
    {
        [SerializeField] private FlagView txtErrorTip = default;
        [SerializeField] private FlagView txtTitle = default;
        [SerializeField] private FlagView btnNext = default;
        [SerializeField] private FlagView btnClose = default;
        [SerializeField] private FlagView txtUserName = default;
        [SerializeField] private InputField inputNewPassword = default;
        [SerializeField] private InputField inputConfirmPassword = default;

        [Header("== 测试")]
        [SerializeField] private Model testModel = default;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;

            btnNext.SetSingleListener(() =>
            {
                OnConfirm(model);
            }, -1);
            btnClose.SetSingleListener(() => model.OnClose(), -1);
            txtUserName.Show(model.UserName, false);
            // The title is replaced only when the model supplies one; otherwise the label keeps
            // its previous text.
            if (txtTitle != null && !string.IsNullOrEmpty(model.Title))
            {
                txtTitle.Show(model.Title, false);
            }
            inputNewPassword.text = string.Empty;
            inputConfirmPassword.text = string.Empty;
            // The listeners are rebound each time, so clearing the text above fires only the
            // previous handler, and that one only clears the tip: the tip is shown after it.
            inputNewPassword.onValueChanged.RemoveAllListeners();
            inputNewPassword.onValueChanged.AddListener(_ => ShowErrorTip(null));
            inputConfirmPassword.onValueChanged.RemoveAllListeners();
            inputConfirmPassword.onValueChanged.AddListener(_ => ShowErrorTip(null));
            ShowErrorTip(model.ErrorTip);
        }

        private void OnConfirm(Model model)
        {
            // Mismatch is checked before emptiness. For example, "abc" against "" shows the
            // mismatch message, while two empty fields pass this check and hit the empty one.
            if (inputConfirmPassword.text != inputNewPassword.text)
            {
                ShowErrorTip("密码不一致");
                return;
            }
            if (string.IsNullOrEmpty(inputConfirmPassword.text))
            {
                ShowErrorTip("密码不能为空");
                return;
            }
            // Both fields are equal here, so either text could be passed.
            model.OnNext(inputConfirmPassword.text);
        }

        private void ShowErrorTip(string erroTip = null)
        {
            txtErrorTip.Show(!string.IsNullOrEmpty(erroTip))
                       .Show(erroTip, false);
        }

        [ClickMe("运行")]
        private void RunTestModel()
        {
            testModel.OnNext = newPassword =>
            {
            };
            testModel.OnClose = () =>
            {
            };

            UpdateModel(testModel);
        }

        [Serializable]
        public class Model
        {
            public bool isShow;
            public string ErrorTip;
            public Action OnClose;
            public Action<string> OnNext;
            public string UserName;
            public string Title;
        }
    }
}
