/*
 * Tip window telling the user to check their mailbox. It shows the mail address and validity text
 * given in the model and binds Close and Go-to-mail to its callbacks. Both callbacks are invoked
 * without a null check, so both must be set before a click.
 */
using Cheers;
using Components.UI;
using System;
using UnityEngine;

namespace Components.ResetPassword
{
    /// <summary>用户忘记密码流程-设定密码流程-提示打开邮箱</summary>
    public class ResetPasswordOpenMailTip : ModelingViewInTime<ResetPasswordOpenMailTip.Model>
    {
        [SerializeField] private FlagView txtMailAddr = default;
        [SerializeField] private FlagView txtEffectTime = default;
        [SerializeField] private FlagView btnClose = default;
        [SerializeField] private FlagView btnGotoMail = default;

        [Header("== 测试")]
        [SerializeField] private Model testModel = default;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (!model.isShow) return;

            txtMailAddr.Show(model.MailAddr, false);
            // EffectTime is a ready-made string shown as is; no time formatting happens here.
            txtEffectTime.Show(model.EffectTime, false);
            btnClose.SetSingleListener(() => model.OnClose.Invoke(), -1);
            btnGotoMail.SetSingleListener(() => model.OnGotoMail.Invoke(), -1);
        }

        [ClickMe("运行")]
        private void RunTestModel()
        {
            testModel.OnClose = () =>
            {
            };
            testModel.OnGotoMail = () =>
            {
            };

            UpdateModel(testModel);
        }

        [Serializable]
        public class Model
        {
            /// <summary>
            /// Defaults to true, so a fresh testModel renders without further setup.
            /// </summary>
            public bool isShow = true;
            public string MailAddr;
            public string EffectTime;
            public Action OnClose;
            public Action OnGotoMail;
        }
    }
}
