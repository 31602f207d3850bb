/*
 * Shows a rank-event popup only for models whose EffectType matches this view's effectType,
 * filling in the rank name, period, button text and message, and optionally animating a rank
 * change. UpdateView's task finishes only once the object is inactive, whether it was closed by
 * the close button, the detail button or the auto-close coroutine. Two layouts share the script:
 * when all four arrow and rank-text references are assigned the rank change is animated, otherwise
 * that part is skipped.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using Components.UI;
using Components.UIAnimation;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Components.Attributes;

namespace Components.RankBoard
{
    public class CommonRankEventView : ModelingView<RankEventViewModel>
    {
        [SerializeField] private RankEventEffectType effectType;
        [SerializeField] private FlagView closeBtn;
        [SerializeField] private FlagView detailBtn;
        [SerializeField] private Text detailBtnNameText;
        [SerializeField] private Text messageText;

        [SerializeField] private Text rankNameText;
        [SerializeField] private Text periodNumText;
        [SerializeField] private GameObject periodGO;
        
        // 榜单追踪排名变化，兼容两套UI的模式，如果有箭头和文字的UI则会出文字动效和图片替换
        [SerializeField, AllowNone] private GameObject arrowUp;
        [SerializeField, AllowNone] private GameObject arrowDown;
        [SerializeField, AllowNone] private Text rankUpText;
        [SerializeField, AllowNone] private Text rankDownText;

        [SerializeField] private UIAnimationPlaylist uiAnimationPlaylist;
        [SerializeField] private Color highlightColor;

        [Header("名次变化动画")]
        [SerializeField] private float anim_IdleDuration;
        [SerializeField] private float anim_ScaleDuration;
        [SerializeField] private float anim_ScaleValue;
        [SerializeField] private float anim_NumChangeDuration;
        [SerializeField] private int anim_TwinkleCount;
        [SerializeField] private float anim_TwinkleDuration;
        [SerializeField] private Color anim_TwinkleColor;

        [SerializeField] private int autoCloseDelay = 8; // 自动关闭延时（秒）

        void Start()
        {
            closeBtn.SetSingleListener(() => { gameObject.SetActive(false); });
        }

        public override async Task UpdateView(RankEventViewModel model)
        {
            // A mismatched type hides this instance and returns at once, so several views with
            // different effectType values can receive the same model and only the matching one
            // stays up.
            if (model.EffectType != effectType)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);
            uiAnimationPlaylist.Play();
            DelayAutoClose();

            detailBtn.SetSingleListener(() =>
            {
                gameObject.SetActive(false);
                model.onClick?.Invoke();
            });

            if (RankBoardUtil.ParsePeriodRankName(model.rankName, out var rankName, out var periodNum))
            {
                rankNameText.text = rankName;
                // Strong popups label the period as 第n期 and others as n期; when the name has no
                // period part, the raw name is shown and the period row is hidden.
                periodNumText.text = (effectType == RankEventEffectType.Strong) ? $"第{periodNum}期" : $"{periodNum}期";
                periodGO.SetActive(true);
            }
            else
            {
                rankNameText.text = model.rankName;
                periodGO.SetActive(false);
            }

            detailBtnNameText.text = model.btnName;
            messageText.text = RankBoardUtil.GetCommonRankEventMessage(model, true, highlightColor);

            if (arrowUp && arrowDown && rankUpText && rankDownText)
            {
                // Both arrows and texts are hidden first so that an arrow from a previous call
                // does not remain visible.
                arrowUp.SetActive(false);
                arrowDown.SetActive(false);
                rankUpText.gameObject.SetActive(false);
                rankDownText.gameObject.SetActive(false);

                // A rank of 0 means no rank, so there is nothing to animate from or to; null
                // compares unequal to 0, so it is checked for separately.
                if (model.rank.HasValue && model.lastRank.HasValue && model.rank != 0 && model.lastRank != 0 && model.rank != model.lastRank)
                {
                    // 排名从数字大的变更为数字小的（变更为第1名）为上升，反之为下降
                    var isAscending = (model.rank < model.lastRank);
                    // Example: lastRank 5 and rank 3 is ascending, so the up arrow and up text
                    // show and the number counts from 5 down to 3.
                    var arrow = isAscending ? arrowUp : arrowDown;
                    var text = isAscending ? rankUpText : rankDownText;
                    arrow.SetActive(true);
                    text.gameObject.SetActive(true);
                    PlayRankChangeAnim(text, model.lastRank.Value, model.rank.Value);
                }
            }

            // Polls activeSelf every 50 ms, so callers awaiting UpdateView resume within about
            // that time after the popup is hidden.
            await WaitForInactive(gameObject);
        }

        void DelayAutoClose()
        {
            // Stopping all coroutines first cancels the timer from an earlier UpdateView, so each
            // call restarts the autoCloseDelay countdown instead of being closed early by the old
            // one.
            StopAllCoroutines();
            StartCoroutine(DelayCo(autoCloseDelay, () => { gameObject.SetActive(false); }));
        }

        async Task WaitForInactive(GameObject gameObject)
        {
            while (gameObject.activeSelf)
            {
                await Task.Delay(50);
            }
        }

        IEnumerator DelayCo(float delay, Action callback)
        {
            yield return new WaitForSeconds(delay);
            callback();
        }

        // 数字变化动画
        void PlayRankChangeAnim(Text text, long lastRank, long currentRank)
        {
            // The sequence shows the old rank, waits anim_IdleDuration, scales to anim_ScaleValue,
            // counts from lastRank to currentRank while rewriting the text on each step, scales
            // back to 1, then yoyos the color toward anim_TwinkleColor anim_TwinkleCount times; an
            // even count ends on the original color.
            var trans = text.transform;

            DOTween.Sequence()
                .AppendCallback(() => { text.text = lastRank.ToString(); })
                .AppendInterval(anim_IdleDuration)
                .Append(trans.DOScale(anim_ScaleValue, anim_ScaleDuration))
                .Append(DOTween.To(() => lastRank, (x) => { lastRank = x; text.text = lastRank.ToString(); },
                    currentRank, anim_NumChangeDuration))
                .Append(trans.DOScale(1, anim_ScaleDuration))
                .Append(text.DOColor(anim_TwinkleColor, anim_TwinkleDuration).SetLoops(anim_TwinkleCount, LoopType.Yoyo));
        }
    }
}
