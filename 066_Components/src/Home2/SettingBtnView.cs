/*
 * Toggles a music-and-sound settings panel from its Button's click. Start hides the panel, and
 * opening plays the in animation. After resetTime seconds the open sequence calls Toggle again to
 * close the panel, while a click before then closes it at once.
 */
using Components;
using UnityEngine;
using UnityEngine.UI;
using Components.UIAnimation;
using DG.Tweening;

namespace Home2
{
    // 设置按钮
    public class SettingBtnView : MonoBehaviour
    {
        [SerializeField] private UIAnimationInOutPlaylist musicAndSoundSettingUiAnim;
        bool isPopup = false;
        Tween tweenAnim;
        [SerializeField] private float resetTime = 1.5f;

        void Start()
        {
            GetComponent<Button>().onClick.AddListener(Toggle);
            musicAndSoundSettingUiAnim.PlayOut();
        }

        void Toggle()
        {
            isPopup = !isPopup;
            // Kills any pending auto-close so it cannot flip isPopup back after a manual close.
            tweenAnim?.Kill();
            if (isPopup)
            {
                tweenAnim = DOTween.Sequence().Append(musicAndSoundSettingUiAnim.PlayIn().tween).AppendInterval(resetTime).AppendCallback(Toggle);
            }
            else
            {
                tweenAnim = musicAndSoundSettingUiAnim.PlayOut().tween;
            }
        }
    }
}
