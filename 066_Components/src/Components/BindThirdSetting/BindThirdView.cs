/*
 * Renders the binding settings panel from a Model pushed by its controller. A hidden model
 * deactivates the object. Otherwise all three pages are switched off and the channel and delete
 * buttons take their visibility flags. The page named by pageType is then switched back on, with
 * its buttons wired to the model's callbacks. The close buttons hide the object directly, without
 * going through the controller.
 */
using Components.Enter;
using Components.UI;
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;

namespace Components.BindThirdSetting
{
    public class BindThirdView : ModelingView<BindThirdView.Model>
    {
        public enum PageType
        {
            ChooseBindChannel,
            Unbind,
            BindSuccess
        }

        [Serializable]
        public class Model
        {
            /// <summary>
            /// When isShow is false everything else is skipped. The isShow flags default to false,
            /// so models built for the Unbind or BindSuccess pages hide the channel and delete
            /// buttons.
            /// </summary>
            public bool isShow;

            public bool isShowPhone;
            public bool isShowWeChat;
            public bool isShowApple;
            public bool isShowDelete;

            public PageType pageType;

            public Action onClickBindPhone;
            public Action onClickBindWeChat;
            public Action onClickBindApple;
            public Action onClickDeleteAccount;

            public Action onUnbind;
        }

        [SerializeField]
        GameObject chooseBindChannelPage;
        [SerializeField]
        GameObject unbindPage;
        [SerializeField]
        GameObject bindSuccessPage;


        [SerializeField]
        FlagView bindPhoneBtn;
        [SerializeField]
        FlagView bindWeChatBtn;
        [SerializeField]
        FlagView bindAppleBtn;
        [SerializeField]
        FlagView deleteAccountBtn;
        [SerializeField]
        FlagView closeBtn;

        [SerializeField]
        FlagView confirmCloseBtn;
        [SerializeField]
        FlagView unbindBtn;


        public override Task UpdateView(Model model)
        {
            if (!model.isShow)
            {
                gameObject.SetActive(false);
                return Task.CompletedTask;
            }
            gameObject.SetActive(true);

            // All pages are switched off first, so only the one chosen below stays visible,
            // whatever page the previous model showed.
            chooseBindChannelPage.SetActive(false);
            unbindPage.SetActive(false);
            bindSuccessPage.SetActive(false);

            bindPhoneBtn.Show(model.isShowPhone);
            bindWeChatBtn.Show(model.isShowWeChat);
            bindAppleBtn.Show(model.isShowApple);
            deleteAccountBtn.Show(model.isShowDelete);
            // Close only deactivates the object; no model is pushed and no callback runs.
            closeBtn.SetSingleListener(() =>
            {
                gameObject.SetActive(false);
            });

            switch (model.pageType)
            {
                case PageType.ChooseBindChannel:
                    {
                        chooseBindChannelPage.SetActive(true);

                        // The callbacks use ?.Invoke, so a button whose action is null does
                        // nothing when clicked.
                        bindPhoneBtn.SetSingleListener(() =>
                        {
                            model.onClickBindPhone?.Invoke();
                        });
                        bindWeChatBtn.SetSingleListener(() =>
                        {
                            model.onClickBindWeChat?.Invoke();
                        });
                        bindAppleBtn.SetSingleListener(() =>
                        {
                            model.onClickBindApple?.Invoke();
                        });
                        deleteAccountBtn.SetSingleListener(() =>
                        {
                            model.onClickDeleteAccount?.Invoke();
                        });
                    }
                    break;
                case PageType.Unbind:
                    {
                        // The unbind button calls back into the controller, which hides the panel
                        // and runs the unbind.
                        unbindBtn.SetSingleListener(() =>
                        {
                            model.onUnbind?.Invoke();
                        });

                        unbindPage.SetActive(true);
                    }
                    break;
                case PageType.BindSuccess:
                    {
                        bindSuccessPage.SetActive(true);

                        confirmCloseBtn.SetSingleListener(() =>
                        {
                            gameObject.SetActive(false);
                        });
                    }
                    break;
            }
         
            // The update finishes synchronously, so a completed task is returned.
            return Task.CompletedTask;
        }
    }
}
