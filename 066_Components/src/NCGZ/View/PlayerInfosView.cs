/*
 * Per-seat player panel driven by PlayersModel. Score, dun count and hand-card count labels
 * animate on change, a grade icon shows the result grade, and gains pop short-lived tips with a
 * sound. A pass plays a sound and shows a bubble. Each serialized array is indexed by seat number,
 * and _prevModel keeps the last non-empty data per seat for change detection. A reset model only
 * blanks the labels and hides the icons and tips.
 */
using System;
using DG.Tweening;
using Common;
using Components;
using static Components.App;
using Components.Effects;
using Components.Audio;
using Components.ResourceDatabase;
using UnityEngine;
using UnityEngine.UI;
using GameBase;
using ChinesePokerAI;

namespace NCGZ.View
{
    [PrettyLog.Provider("PlayerInfos", "view", "lime", "silver")]
    public class PlayerInfosView : ModelingViewInTime<PlayersModel>
    {
        [SerializeField]
        float _tipHoldTime = 1.0f;

        [SerializeField]
        GameObject[] _dealerFlags;

        [SerializeField]
        Text[] _gotScores;

        [SerializeField]
        Text[] _dunCounts;

        [SerializeField]
        Text[] _handCardCounts;

        [SerializeField]
        Image[] _gradeIcons;

        /// <summary>
        /// Indexed by the integer value of WinGrade.
        /// </summary>
        [SerializeField]
        Sprite[] _gradeImgs;

        [SerializeField]
        Bubble[] _gameBubbles;

        /// <summary>
        /// Per-seat tip templates that are kept hidden; each tip is a clone of one of them.
        /// </summary>
        [SerializeField]
        Text[] _tipPrefabs;

        [TestModel]
        public PlayersModel TestModel;

        /// <summary>
        /// Indexed by seat, so its gameDataList must cover every seat in incoming models.
        /// </summary>
        PlayersModel _prevModel = new PlayersModel(5);

        /// <summary>
        /// Blanks the labels before any model arrives.
        /// </summary>
        void Awake()
        {
            ResetView();
        }

        /// <summary>
        /// Loops over _gotScores.Length and indexes the other arrays with the same i, so they must
        /// be at least as long.
        /// </summary>
        void ResetView()
        {
            for (int i = 0; i < _gotScores.Length; i++)
            {
                var gotScore = _gotScores[i];
                var dunCount = _dunCounts[i];
                var handCardCount = _handCardCounts[i];
                var gradeIcon = _gradeIcons[i];
                var tipPrefab = _tipPrefabs[i];

                gotScore.text = string.Empty;
                dunCount.text = string.Empty;
                handCardCount.text = string.Empty;
                gradeIcon.gameObject.SetActive(false);
                tipPrefab.text = string.Empty;
                tipPrefab.gameObject.SetActive(false);
            }

        }

        protected override void UpdateModel(PlayersModel model, ref float timeTaken)
        {
            if (model.resetView)
            {
                ResetView();
                return;
            }

            // The list position is the seat: entry 0 is seat 0, entry 1 is seat 1, and so on.
            TSeatType seat = 0;
            foreach (var gameData in model.gameDataList)
            {
                UpdatePlayerGameData(gameData, seat);
                // The store runs after UpdatePlayerGameData, which must compare against the
                // previous data before it is overwritten. Empty entries keep the old data.
                if (!gameData.IsEmpty)
                {
                    _prevModel.gameDataList[(int)seat] = gameData;
                }
                ++seat;
            }
            // A negative passSeatIndex means no pass in this update.
            if (model.passSeatIndex >= 0)
            {
                if (PokerAudioManager<NCGZAudioManager>.Instance != null)
                    PokerAudioManager<NCGZAudioManager>.Instance.PlayPass(model.passSeatIndex);
                // Bubble over the passing seat, shown for 0.5 s.
                _gameBubbles[(int)model.passSeatIndex].Popup("不要", 0.5f);
                _prevModel.passSeatIndex = model.passSeatIndex;
            }

            // Visibility follows showPlayerInfos on every non-reset update.
            if (gameObject.activeSelf != model.showPlayerInfos)
                gameObject.SetActive(model.showPlayerInfos);
        }

        void UpdateDealer(TSeatType dealerSeat)
        {
            for (int i = 0; i < _dealerFlags.Length; ++i)
            {
                _dealerFlags[i].SetActive((TSeatType)i == dealerSeat);
            }
        }

        void UpdatePlayerGameData(PlayerGameData data, TSeatType seat)
        {
            // Empty data leaves the seat untouched, including its grade icon.
            if (data.IsEmpty) return;

            PlayerGameData prev = _prevModel.gameDataList[(int)seat];
            // Int32.MinValue marks a field as not sent. A sent field animates only when it differs
            // from the stored value.
            if (data.gotScore != Int32.MinValue && data.gotScore != prev.gotScore)
            {
                var gotScore = _gotScores[(int)seat];
                DOTween
                    .Sequence()
                    .Append(UIUtility.PlayNumberAnimationByTicks(gotScore, data.gotScore, format: "{0}分").tween)
                    .Append(Flash(gotScore));
            }
            if (data.dunCount != Int32.MinValue && data.dunCount != prev.dunCount)
            {
                var dunCount = _dunCounts[(int)seat];
                DOTween
                    .Sequence()
                    .Append(UIUtility.PlayNumberAnimationByTicks(dunCount, data.dunCount, format: "x {0}").tween)
                    .Append(Flash(dunCount));
            }
            if (data.handCardCount != Int32.MinValue && data.handCardCount != prev.handCardCount)
            {
                UIUtility.PlayNumberAnimationByTicks(_handCardCounts[(int)seat], data.handCardCount, format: "x {0}");
            }

            // The grade icon is refreshed on every non-empty update and hidden for
            // WinGrade.Invalid.
            bool hasGrade = data.grade != WinGrade.Invalid;
            _gradeIcons[(int)seat].gameObject.SetActive(hasGrade);
            if (hasGrade)
            {
                _gradeIcons[(int)seat].sprite = _gradeImgs[(int)data.grade];
            }

            if (data.changes.dunCount != 0 || data.changes.gotScore != 0)
            {
                PlayChanges(data.changes, seat);
            }
        }
        /// <summary>
        /// A 0.7 s pulse: up to 1.5 scale, a 0.5 s hold and back to 1, with an optional
        /// GraphicFlashEffect joined in.
        /// </summary>
        Tween Flash(Component sender)
        {
            var seq = DOTween.Sequence()
                .Append(sender.transform.DOScale(1.5f, 0.1f))
                .AppendInterval(0.5f);

            var flashEffect = sender.GetComponent<GraphicFlashEffect>();
            if (flashEffect != null)
                seq.Join(flashEffect.Flash());

            return seq.Append(sender.transform.DOScale(1, 0.1f))
                .SetId("FlashScale");
        }

        /// <summary>
        /// Tips for both gains come from the seat's own template, dun first and then score.
        /// </summary>
        void PlayChanges(PlayerGameData.Changes changes, TSeatType seat)
        {
            var tipPrefab = _tipPrefabs[(int)seat];
            var seq = DOTween.Sequence();
            if (changes.dunCount != 0)
            {
                var tip = MakeTip(tipPrefab, string.Format("X{0}墩", changes.dunCount));
                seq.Append(PlayTipFx(tip));
            }

            if (changes.gotScore != 0)
            {
                var tip = MakeTip(tipPrefab, string.Format("+{0}分", changes.gotScore));
                seq.Append(PlayTipFx(tip));
            }
        }

        /// <summary>
        /// Clone placed at the template's anchored position under the same parent.
        /// </summary>
        Text MakeTip(Text tipPrefab, string text)
        {
            var tip = Instantiate(tipPrefab);
            tip.transform.SetParent(tipPrefab.transform.parent, false);
            tip.rectTransform.anchoredPosition = tipPrefab.rectTransform.anchoredPosition;
            tip.text = text;
            return tip;
        }

        /// <summary>
        /// Each tip destroys itself when its fade or plain _tipHoldTime wait ends, and it triggers
        /// one score sound.
        /// </summary>
        Tween PlayTipFx(Text tip)
        {
            tip.gameObject.SetActive(true);

            var fx = tip.GetComponent<FadeInOutEffect>();
            var tween = fx != null
                ? fx.FadeInOut(_tipHoldTime)
                : DOTween.Sequence().AppendInterval(_tipHoldTime);

            tween.OnComplete(() => Destroy(tip.gameObject));

            if (PokerAudioManager<NCGZAudioManager>.Instance != null)
                PokerAudioManager<NCGZAudioManager>.Instance.PlayGotScore();

            return tween;
        }
    }
}
