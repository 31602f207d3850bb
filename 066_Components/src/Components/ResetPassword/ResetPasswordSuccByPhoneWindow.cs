/*
 * Success window shown after an account is found by phone. It displays the user name and binds
 * Close and Login to the model's callbacks. Both are invoked directly, so a null callback throws a
 * NullReferenceException when its button is clicked.
 */
using Cheers;
using Components.UI;
using System;
using UnityEngine;

namespace Components.ResetPassword
{
    /// <summary>用户忘记密码流程-设定密码流程-通过手机号找回账号成功提示</summary>
    public class ResetPasswordSuccByPhoneWindow : ModelingViewInTime<ResetPasswordSuccByPhoneWindow.Model>
    {
        [SerializeField] private FlagView txtUserName = default;
        [SerializeField] private FlagView btnClose = default;
        [SerializeField] private FlagView btnLogin = default;

        [Header("== 测试")]
        [SerializeField] private Model testModel = default;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;

            txtUserName.Show(model.UserName, false);
            btnClose.SetSingleListener(() => model.OnClose(), -1);
            btnLogin.SetSingleListener(() => model.OnLogin(), -1);
        }

        [ClickMe("运行")]
        private void RunTestModel()
        {
            testModel.OnClose = () =>
            {
            };
            testModel.OnLogin = () =>
            {
            };

            UpdateModel(testModel);
        }

        [Serializable]
        public class Model
        {
            /// <summary>
            /// Defaults to false here, so it must be ticked for the test run to show anything.
            /// </summary>
            public bool isShow;
            public string UserName;
            public Action OnClose;
            public Action OnLogin;
        }
    }
}
