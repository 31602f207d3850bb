/*
 * Shows or hides a single countdown tip. It fades through FadeInOutEffect when one is assigned and
 * switches the GameObject on or off directly when none is. The text setter writes straight to the
 * assigned Text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Components.Effects;
using DG.Tweening;

namespace Common
{
    /// <summary>
    /// 单个的倒计时提示
    /// </summary>
    public class CountdownTip : UIBehaviour
    {
        /// <summary>
        /// 设置文本
        /// </summary>
        public string text
        {
            set
            {
                _txtTip.text = value;
            }
        }

        /// <summary>
        /// 显示倒计时Tip
        /// </summary>
        public void Show()
        {
            // An active and enabled tip is already shown, so calling Show again doesn't restart
            // the fade-in.
            if (isActiveAndEnabled)
            {
                return;
            }

            if(_inOutFx!=null)
            {
                _inOutFx.FadeIn();
            }else
            {
                gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 隐藏倒计时Tip
        /// </summary>
        public void Hide()
        {
            // In the same way, a tip that is already hidden isn't faded out again.
            if (!isActiveAndEnabled)
            {
                return;
            }
       
            if (_inOutFx != null)
            {
                _inOutFx.FadeOut();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        [SerializeField]
        Text _txtTip;

        [SerializeField]
        FadeInOutEffect _inOutFx;

    }
}
