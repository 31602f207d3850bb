/*
 * Shows one player's score, dun count and hand-card count, animating only the fields that changed
 * since the last non-empty data. It pops a tip with a sound for each score or dun gain.
 * PlayerGameDataViewHub finds one such view per seat under a parent. It then routes each model's
 * per-seat data to the view at that seat's index, or resets or hides all of them.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameBase;
using Components;
using static Components.App;
using Components.Effects;
using Components.ResourceDatabase;
using Components.Audio;
using Common;
using UnityEngine;
using UnityEngine.UI;

namespace NCGZ.View
{
    public class PlayerGameDataView : MonoBehaviour
    {
        [SerializeField]
        float _tipHoldTime = 1.0f;

        [SerializeField]
        Text gotScore;

        [SerializeField]
        Text dunCount;

        [SerializeField]
        Text handCardCount;

        /// <summary>
        /// Template only: it stays hidden, and each tip is a clone placed beside it.
        /// </summary>
        [SerializeField]
        Text tipPrefab;

        [TestModel]
        public PlayersModel TestModel;

        /// <summary>
        /// Last non-empty data, compared field by field to decide what to animate.
        /// </summary>
        PlayerGameData prevData = PlayerGameData.Empty;

        public void ResetView()
        {
            gotScore.text = string.Empty;
            dunCount.text = string.Empty;
            handCardCount.text = string.Empty;

            tipPrefab.text = string.Empty;
            tipPrefab.gameObject.SetActive(false);
        }

        /// <summary>
        /// Empty data is ignored and does not update prevData. A field equal to Int32.MinValue
        /// counts as not sent and is left as shown.
        /// </summary>
        public void UpdatePlayerGameData(PlayerGameData data)
        {
            if (data.IsEmpty) return;

            if (data.gotScore != Int32.MinValue && data.gotScore != prevData.gotScore)
            {
                // The count animation runs first, and the flash is appended after it.
                DOTween
                    .Sequence()
                    .Append(UIUtility.PlayNumberAnimationByTicks(gotScore, data.gotScore, format: "{0}分").tween)
                    .Append(Flash(gotScore));
            }
            if (data.dunCount != Int32.MinValue && data.dunCount != prevData.dunCount)
            {
                DOTween
                    .Sequence()
                    .Append(UIUtility.PlayNumberAnimationByTicks(dunCount, data.dunCount, format: "x {0}").tween)
                    .Append(Flash(dunCount));
            }
            if (data.handCardCount != Int32.MinValue && data.handCardCount != prevData.handCardCount)
            {
                // Hand-card count changes count up without a flash.
                UIUtility.PlayNumberAnimationByTicks(handCardCount, data.handCardCount, format: "x {0}");
            }

            // Gains are played from data.changes regardless of the field comparisons above.
            if (data.changes.dunCount != 0 || data.changes.gotScore != 0)
            {
                PlayChanges(data.changes);
            }
            // The whole data is stored, so a field sent as Int32.MinValue becomes the previous
            // value and the next real value for it will animate.
            prevData = data;
        }
        /// <summary>
        /// Scales to 1.5 in 0.1 s, holds 0.5 s and returns to 1 in 0.1 s. A GraphicFlashEffect, if
        /// present, is joined into the sequence.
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
        /// The dun tip is appended before the score tip, so when both gains occur they play one
        /// after the other. For example, a dun gain of 2 reads X2墩.
        /// </summary>
        void PlayChanges(PlayerGameData.Changes changes)
        {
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
        /// The clone shares the template's parent and anchored position, and PlayTipFx activates
        /// it.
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
        /// Uses FadeInOut when the tip has that effect, and otherwise a plain wait of _tipHoldTime.
        /// Either way the clone is destroyed on completion, and the score sound plays once per tip.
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

    public class PlayerGameDataViewHub : ModelingViewInTime<PlayerGameDataViewModel>, Components.PlayerInfo.IPlayerInfoSubView
    {
        /// <summary>
        /// Name of the child path looked up under each seat transform in Init.
        /// </summary>
        [HeaderAttribute("南昌过炸人物游戏信息（如得分，剩余牌）等的初始化：")]
        [SerializeField]
        string viewPath = "GameData_NCGZ";
        [SerializeField]
        PlayerGameDataView[] playerGameDataViews;
        /// <summary>
        /// A reset takes no time and ignores isHide and the data list. Otherwise every view is
        /// first shown or hidden, and then each entry goes to the view at index (int)seatType, so
        /// the array must cover every seat that is sent.
        /// </summary>
        protected override void UpdateModel(PlayerGameDataViewModel model, ref float timeTaken)
        {
            if (model.isReset)
            {
                timeTaken = 0;
                playerGameDataViews.ForEach(x => x.ResetView());
            }
            else
            {
                playerGameDataViews.ForEach(x => x.gameObject.SetActive(!model.isHide));
                if (model.singlePlayerGameDatas != null)
                {
                    foreach (var single in model.singlePlayerGameDatas)
                    {
                        playerGameDataViews[(int)single.seatType].UpdatePlayerGameData(single.playerGameData);
                    }
                }
            }
        }
        /// <summary>
        /// Child i of trans is taken as seat i, and each child needs a PlayerGameDataView at
        /// viewPath. The serialized array is replaced.
        /// </summary>
        public virtual void Init(Transform trans, int playerCount)
        {
            playerGameDataViews = new PlayerGameDataView[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                playerGameDataViews[i] = trans.GetChild(i).Find(viewPath).GetComponent<PlayerGameDataView>();
                playerGameDataViews[i].ResetView();
            }
        }
    }


    [Serializable]
    public class PlayerGameDataViewModel
    {
        public bool isReset;//是否为重置

        public bool isHide;//数据面板是否隐藏
        /// <summary>
        /// May be null, in which case only visibility changes.
        /// </summary>
        public List<SinglePlayerGameData> singlePlayerGameDatas;
    }

    public class SinglePlayerGameData
    {
        public TSeatType seatType;
        public PlayerGameData playerGameData;
    }
}
