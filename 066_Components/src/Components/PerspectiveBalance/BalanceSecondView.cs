/*
 * Second balance screen, laid out by seat. Showing a model resets earlier timers, switches off the
 * UI camera and shows each player's result view. After a short random delay per player, it plays
 * fireworks and looping avatar victory, draw or defeat animations, then flies money or score
 * between seat anchors. It also sets the tax text and the next-game, return and continue buttons.
 * The screen becomes skippable after minShowTime and continues by itself after maxShowTime. Each
 * button and the timeout end through Complete, which stops the timers and raises
 * balanceSecondEvent with false, matching the true raised on show. A second model adds extra
 * values to individual player views.
 */
using Components.Cam;
using Components.PlayerInfo;
using Components.ServerEvent;
using DG.Tweening;
using GameBase;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using Common;

namespace Components.PerspectiveBalance
{
    public class BalanceSecondView : ModelingViewInTime<BalanceSecondModel, Balance2AppendModel>, IPlayerViewRoot
    {
        [SerializeField] PlayerSeatsConfig playerSeatsConfig;

        [SerializeField] float minShowTime = 3;
        [SerializeField] float maxShowTime = 5.5f;

        [SerializeField]PlayerBalanceSecondViewItem[] playerBalanceSecondViewItems;

        [SerializeField] ScriptAnimation.DynamicFlyAnim flyMoneyAnim;
        [SerializeField] ScriptAnimation.DynamicFlyAnim flyScoreAnim;
        [SerializeField] FireworksEffectView fireworksEffectView;

        [SerializeField] Components.UI.FlagView taxText;

        [SerializeField] Components.Game.View.NextGameView _nextGameView;

        [SerializeField] Components.UI.ButtonView returnBtn;
        [SerializeField] Components.UI.ButtonView continueGameBtn;

        /// <summary>
        /// Random delay ranges before each player's result effect. By default the local player
        /// starts within 0 to 0.5 s and others within 0.5 to 1 s, so your own result tends to
        /// appear first.
        /// </summary>
        [SerializeField] float selfPlayAnimDelayMin;
        [SerializeField] float selfPlayAnimDelayMax = 0.5f;
        [SerializeField] float otherPlayAnimDelayMin = 0.5f;
        [SerializeField] float otherPlayAnimDelayMax = 1;

        [Serializable]
        public class BalanceSecondEvent: UnityEvent<bool> {
            
        }
        [SerializeField] BalanceSecondEvent balanceSecondEvent = new BalanceSecondEvent();
        
        [SerializeField] Components.UI.FlagView continueGameTip;

        private DG.Tweening.Sequence _skippableBalanceSecondSeq;
        private UniRx.CompositeDisposable _playerAnimDisposable;
        private DG.Tweening.Sequence _autoContinueGameSeq;
        /// <summary>
        /// Keeps the avatar animation coroutines looping. Once it is cleared on hide, each loop
        /// stops after its current sequence.
        /// </summary>
        private bool isLoopAvatarAnimSeq;

        protected override void UpdateModel(BalanceSecondModel model, ref float timeTaken)
        {
            // Stops timers and sequences from any earlier showing before the new model is applied,
            // so a quick re-show does not fire stale effects or an early auto-continue.
            _playerAnimDisposable?.Dispose();
            _skippableBalanceSecondSeq?.Kill();
            _autoContinueGameSeq?.Kill();
            gameObject.SetActive(model.isShow);
            if (model.isShow)
            {
                model.onShow?.Invoke();
            }
            //CameraManager用来判断背景是否显示，send检查点
            CameraManager.FindInstance.UICamera.enabled = !model.isShow;

            if (!model.isShow)
            {
                // Hiding resets every player view and ends the avatar loops, and nothing else is
                // set up.
                playerBalanceSecondViewItems.ForEach(item => item.view.Reset());
                isLoopAvatarAnimSeq = false;
                return;
            }

            balanceSecondEvent.Invoke(true);
            playerBalanceSecondViewItems.ForEach(item => { item.view.Hide(); });

            // Tied to this component, so the delay timers are also disposed if the view is
            // destroyed.
            _playerAnimDisposable = new CompositeDisposable().AddTo(this);
            foreach (var balanceModel in model.playerBalanceSecondModels)
            {
                //扣除流水 连胜金额 数值
                GetPlayerBalanceSecondView(balanceModel.seat).Show(balanceModel);
                PlayerBalanceSecondModel _balanceModel = balanceModel;
                float delayMin = balanceModel.seat.isSelf ? selfPlayAnimDelayMin : otherPlayAnimDelayMin;
                float delayMax = balanceModel.seat.isSelf ? selfPlayAnimDelayMax : otherPlayAnimDelayMax;
                var seq = Observable.Timer(System.TimeSpan.FromSeconds(UnityEngine.Random.Range(delayMin, delayMax))).Subscribe((_) =>
                {
                    ShowWinEffect(_balanceModel, SeatTypeToAngleIdx(_balanceModel.seat));
                });
                _playerAnimDisposable.Add(seq);
            }
            // The fly effect starts 0.1 s later from an empty delayed sequence. idx is cast back
            // to a seat type to find that seat's score or money anchor, depending on isScore.
            DOTween.Sequence().SetDelay(0.1f)
                .onComplete = () =>
                {
                    (model.isScore ? flyScoreAnim : flyMoneyAnim).UpdateModel(ScriptAnimation.DynamicFlyAnim.CreateEffect(
                    model.playerBalanceSecondModels, (int idx) => model.isScore ? GetPlayerBalanceSecondView((TSeatType)idx).FlyScoreAnimAnchor : GetPlayerBalanceSecondView((TSeatType)idx).FlyAnimAnchor));
                };

            // The tax line appears only outside replays and only when the tax is not zero.
            taxText.Show(
                !AppController.Instance.IsReplay
                &&model.tax != 0
            ).Show($"牌局消耗：{model.tax}");


            _nextGameView.UpdateModel(model.nextGameModel.WrapOnClick(_ => Complete(null)/*此处业务需求：当点击下一局时中断“关闭转子”和“吹烟花”->“后续流程只执行继续游戏”*/));
            returnBtn.show = model.showReturnBtn;
            // Returning re-enables the UI camera that showing had switched off, then completes
            // with onReturn.
            returnBtn.SetSingleListener(() =>
            {
                CameraManager.FindInstance.UICamera.enabled = true;
                Complete(model.onReturn);
            });
            //pc balance 下处理
            SetContinueGameBtn(model.onContinueGame);
            // Raises the model's onCanSkip after minShowTime. Complete kills this sequence if the
            // screen ends first.
            _skippableBalanceSecondSeq = DOTween.Sequence().SetDelay(minShowTime).AppendCallback(() =>
            {
                model.onCanSkip?.Invoke();
            });
        }

        private int SeatTypeToAngleIdx(TSeatType seatType)
        {
            return global::TableUtils.ViewSeatToAngleIdx((int)seatType);
        }

        private PlayerBalanceSecondView GetPlayerBalanceSecondView(TSeatType seatType)
        {
            var angleIdx = SeatTypeToAngleIdx(seatType);

            // First throws when no item is configured for the seat's angle, so every seat in use
            // needs an entry in playerBalanceSecondViewItems.
            return playerBalanceSecondViewItems.First(item => item.angleIdx == angleIdx).view;
        }

        /// <summary>
        /// Shared exit: stops the skip and auto-continue timers, clears the fireworks and signals
        /// the end through balanceSecondEvent. It then runs the given action, which may be null.
        /// </summary>
        private void Complete(Action action)
        {
            _skippableBalanceSecondSeq?.Kill();
            _autoContinueGameSeq?.Kill();
            fireworksEffectView.Clear();

            balanceSecondEvent.Invoke(false);
            action?.Invoke();
        }

        private void SetContinueGameBtn(Action onContinueGame)
        {
            ToggleContinueBtn(false);
            // With the defaults the button shows at 3 s, except in replays, and the screen
            // continues by itself at 5.5 s. Pressing the button hides it and completes with the
            // same action.
            DOTween.Sequence().AppendInterval(minShowTime).AppendCallback(() =>
            {
                ToggleContinueBtn(!AppController.Instance.IsReplay);
                continueGameBtn.SetSingleListener(() =>
                {
                    ToggleContinueBtn(false);
                    Complete(onContinueGame);
                });
            });
            _autoContinueGameSeq = DOTween.Sequence().AppendInterval(maxShowTime).AppendCallback(() =>
            {
                ToggleContinueBtn(false);
                Complete(onContinueGame);
            });
        }

        private void ToggleContinueBtn(bool isOn)
        {
            continueGameTip.Show(isOn);
            continueGameBtn.show = isOn;
        }

        private void ShowWinEffect(PlayerBalanceSecondModel playerBalanceModel, int angleIdx)
        {
            isLoopAvatarAnimSeq = true;
            var avatar = Common.RoomPlayerAvatar.GetInstance(true).Avatars[(int)playerBalanceModel.seat];
            // Winners get fireworks only on a big win, and a draw or loss picks the matching
            // avatar animation. A missing or invalid avatar gets no animation.
            if (playerBalanceModel.isWon)
            {
                if (playerBalanceModel.isBigWin) fireworksEffectView.PlayNormalWinFXByAngleIdx(angleIdx);
                if (avatar != null && avatar.isValid) StartCoroutine(LoopAvatarAnimSequence(() => avatar.PlayGeneralVictory(true, playerBalanceModel.isBigWin)));
            }
            else if (playerBalanceModel.isDraw)
            {
                if (avatar != null && avatar.isValid) StartCoroutine(LoopAvatarAnimSequence(() => avatar.PlayDraw()));
            }
            else
            {
                if (avatar != null && avatar.isValid) StartCoroutine(LoopAvatarAnimSequence(() => avatar.PlayGeneralDefeat(true)));
            }
        }

        private IEnumerator LoopAvatarAnimSequence(Func<Components.Avatar.AvatarAnimation.PlaySequence> seqGenerator)
        {
            // Starts a new sequence each time the previous one finishes, until the flag is
            // cleared.
            while (isLoopAvatarAnimSeq)
            {
                yield return seqGenerator().WaitForCompletion();
            }
        }

        public Transform getPlayerViewRoot(PlayerSeatModel seatModel, int index)
        {
            // Maps the seat index to an angle index and returns the transform of the first Canvas
            // in that player's view.
            var angleIdx = global::TableUtils.ViewSeatToAngleIdx(index);

            return
            playerBalanceSecondViewItems.First(item => item.angleIdx == angleIdx).view.GetComponentInChildren<Canvas>().transform;

        }

        protected override void UpdateModel(Balance2AppendModel model, ref float timeTaken)
        {
            // Each entry pairs a seat with a value, shown as an extra flag with PlayerFlag.Null on
            // that seat's view.
            model.appendBalanceList.ForEach(b => GetPlayerBalanceSecondView(b.Item1).ShowAppendBalance(new PlayerFlagData(PlayerFlag.Null, b.Item2)));
        }
    }


    [Serializable]
    public class PlayerBalanceSecondViewItem
    {
        public int angleIdx;
        public PlayerBalanceSecondView view;
    }
}
