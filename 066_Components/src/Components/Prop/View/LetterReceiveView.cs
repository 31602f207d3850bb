/*
 * Shows a received letter with its sender, text and a confirm and a close button, driven by a
 * pushed Model. An IsShow of false deactivates the object and nothing else is updated. Otherwise
 * the texts are filled and both buttons are bound to the model's callbacks. A test model in the
 * inspector can be pushed through the same path, with closing wired to hide the view again.
 */
using System;
using Components.UI;
using UnityEngine;
 
namespace Components.Prop.View
{
    public class LetterReceiveView : ModelingViewInTime<LetterReceiveView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool IsShow;
            public string SenderUserName;
            public string TextContent;
            public Action OnClose;
            public Action OnConfirm;
            public string ConfirmText;
        }

        [SerializeField]
        private FlagView TextUserName; //信件发送人

        [SerializeField]
        private FlagView TextContent; //信件内容

        [SerializeField]
        private FlagView BtnClose;

        [SerializeField]
        private FlagView BtnConfirm;

        [Header("测试")]
        [SerializeField]
        private LetterReceiveView.Model _testModel;
        
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (!model.IsShow)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);
            TextUserName.Show(model.SenderUserName, false);
            TextContent.Show(model.TextContent);
            
            // The lambdas read OnClose and OnConfirm when a button is clicked, not when they are
            // bound.
            BtnClose.SetSingleListener(()=>model.OnClose());
            BtnConfirm.Show(model.ConfirmText).SetSingleListener(()=>model.OnConfirm());
        }

        [Cheers.ClickMe("接收信件")]
        void TestReceiveLetter()
        {
            // The test model's close callback is replaced, so the close button hides the view by
            // pushing a model with IsShow false.
            _testModel.OnClose = CloseSelf;
            base.UpdateModel(_testModel);
        }

        private void CloseSelf()
        {
            Debug.Log("关闭");
            base.UpdateModel(new Model() {IsShow = false});
        }
    }
}
