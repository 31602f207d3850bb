/*
 * Drives a menu whose layout follows the Stage of the last model it received. Each stage chooses
 * which of the buttons, the tip text and the countdown text are visible, relabels the buttons, and
 * starts a countdown from actionTimeMs. The isSelfAction flag picks between the waiting tip and
 * the button prompt. Clicks are forwarded together with the current stage to the model callback,
 * so the receiver knows which question was answered.
 */
using Components;
using static Components.App;
using GameBase;
using UnityEngine;
using UnityEngine.UI;
using Cheers;
using Components.Card;

namespace WELBENO.View
{
    public partial class LiangPaiMenu : ModelingViewInTime<LiangPaiModel>
    {
        [SerializeField]
        CardActionButtonGroup buttonGroup;
        [SerializeField]
        Text textCountDown;
        [SerializeField]
        Text textTip;

        /// <summary>
        /// Kept for OnClick and TestModel; being serialized, it can be edited in the inspector and
        /// replayed.
        /// </summary>
        [SerializeField]
        LiangPaiModel m_model;
        /// <summary>
        /// Only one countdown runs at a time; starting another stops the previous one.
        /// </summary>
        Coroutine m_countdownCor;

        void Awake()
        {
            SetVisible(false, false, false);
        }

        void ResetView()
        {
            SetVisible(false, false, false);
            if(m_countdownCor!=null)
            {
                StopCoroutine(m_countdownCor);
                m_countdownCor = null;
            }
        }

        protected override void UpdateModel(LiangPaiModel model, ref float timeTaken)
        {
            m_model = model;

            switch (model.Stage)
            {
                // The request stage shows only the confirm button and no countdown.
                case Comm.ShowHandCardType.request:
                    SetVisible(true, false, false);
                    buttonGroup.UpdateVisible(true, false);
                    buttonGroup.UpdateTextContent("商量亮牌", "");
                    break;
                // 请求已发出，等待对方响应
                case Comm.ShowHandCardType.waitingResp:
                    if (!model.isSelfAction)  //发出请求方
                    {
                        SetVisible(false, true, false);
                        // actionTimeMs is converted to seconds, so 15000 ms starts the countdown
                        // at 15.
                        StartCountDown(textTip, "等待对方答复是否亮牌 {0:F0}", model.actionTimeMs / 1000f);
                    }
                    else
                    {
                        SetVisible(true, false, true);
                        buttonGroup.UpdateVisible(true, true);
                        buttonGroup.UpdateTextContent("同意亮牌", "拒绝亮牌");
                        StartCountDown(textCountDown, "{0:F0}", model.actionTimeMs / 1000f);
                    }
                    break;
                // Same layout as the self branch of waitingResp.
                case Comm.ShowHandCardType.accept:
                    SetVisible(true, false, true);
                    buttonGroup.UpdateVisible(true, true);
                    buttonGroup.UpdateTextContent("同意亮牌", "拒绝亮牌");
                    StartCountDown(textCountDown, "{0:F0}", model.actionTimeMs / 1000f);
                    break;
                // 响应打谢，等待选择
                case Comm.ShowHandCardType.waitingChoose:
                    if (!model.isSelfAction) //亮牌方
                    {
                        SetVisible(false, true, false);
                        StartCountDown(textTip, "等待对方选择亮谁的牌 {0:F0}", model.actionTimeMs / 1000f);
                    }
                    else
                    {
                        SetVisible(true, false, true);
                        buttonGroup.UpdateVisible(true, true);
                        buttonGroup.UpdateTextContent("亮我的牌", "亮对家的牌");
                        StartCountDown(textCountDown, "{0:F0}", model.actionTimeMs / 1000f);
                    }
                    break;
                default:
                    // Unknown stages hide all three parts.
                    SetVisible(false, false, false);
                    break;
            }
        }

        /// <summary>
        /// 开始倒计时
        /// </summary>
        /// <param name="textCmp"></param>
        /// <param name="contentFormat"></param>
        /// <param name="from">单位：秒</param>
        void StartCountDown(Text textCmp, string contentFormat, float from)
        {
            if (m_countdownCor != null)
            {
                StopCoroutine(m_countdownCor);
            }
            // Each tick writes the remaining value through the format; for example, {0:F0} with
            // 9.6 shows 10.
            m_countdownCor = CountDownHelper.StartCountDown(this, from, 1.0f, (last) =>
            {
                textCmp.text = string.Format(contentFormat, last);
            });
        }

        void SetVisible(bool btnVisible, bool tipVisible, bool countdownVisible)
        {
            buttonGroup.gameObject.SetActive(btnVisible);
            textTip.gameObject.SetActive(tipVisible);
            textCountDown.gameObject.SetActive(countdownVisible);
        }

        public void OnClick(bool isConfirm)
        {
            // The stage is read from the stored model, so a click reports the stage last shown.
            m_model.callback?.Invoke(m_model.Stage, isConfirm);
        }

        /// <summary>
        /// Reapplies m_model so a stage can be previewed.
        /// </summary>
        [ClickMe]
        void TestModel()
        {
            UpdateModel(m_model);
        }
    }
}
