/*
 * Runs the second balance stage, a summary of all players. UpdateModel hides the main UI and the
 * UI camera, sets the tax text and wires the next-game, return and continue buttons. It then
 * starts every player's balance view together with an avatar win or defeat animation. Continue can
 * happen in two ways: the button gets its listener after showContinueBtnDelay, and
 * OnContinueBtnClick also runs by itself after showBalanceDuration. Whichever comes first stops
 * all coroutines, so the other does not follow. ResetView runs on Awake and when the model hides
 * the view, and undoes all of this.
 */
using Common;
using Components.Cam;
using Components.PlayerInfo;
using Components.UI;
using Components.WinBalance3D;
using GameBase.EngineImport;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Balance
{
    [GameBase.EventQueueMessage("", "game.balance.view")]
    [Serializable]
    public class BalanceSecondModel
    {
        public bool isShow;
        public PlayerInfoModel[] playerInfos;
        public PlayerBalance[] balanceInfos;
        public long tax;

        public Action onContinue;
        public Action onReturn;
        public Action onNextGame;

        public ExtraModel extraModel;
    }

    [Serializable]
    public class ExtraModel
    {
    }

    public class BalanceSecond : ModelingViewInTime<BalanceSecondModel>
    {
        [SerializeField]
        List<PlayerBalanceInfoView> playerBalanceViews;

        [SerializeField]
        Text tax;

        [SerializeField]
        float showBalanceDuration = 4.5f;
        [SerializeField]
        GameObject continueTip;

        [SerializeField]
        float showContinueBtnDelay = 2f;

        [SerializeField]
        FlagView continueBtn;

        [SerializeField]
        FlagView nextGameBtn;
        [SerializeField]
        FlagView returnBtn;

        [SerializeField]
        GameObject mainUICanvas;

        [SerializeField]
        WinEffectView winEffectView;

        /// <summary>
        /// Holds model.onContinue so that OnContinueBtnClick can run from both the timer and the
        /// button without a model argument.
        /// </summary>
        Action onContinue;

        protected override void UpdateModel(BalanceSecondModel model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (!model.isShow)
            {
                ResetView();
                return;
            }

            mainUICanvas.SetActive(false);
            CameraManager.FindInstance.UICamera.enabled = false;
            SetButtonListeners(model);
            tax.text = string.Format($"牌局消耗：{model.tax}");
            ShowPlayerBalanceViews(model);
        }

        private void SetButtonListeners(BalanceSecondModel model)
        {
            onContinue = model.onContinue;
           
            // Each of these buttons shows only when its callback exists. It hides itself before
            // calling the callback, so it is not pressed twice.
            nextGameBtn.Show(model.onNextGame != null).SetSingleListener(() =>
            {
                nextGameBtn.Show(false);
                model.onNextGame();
            });

            returnBtn.Show(model.onReturn != null).SetSingleListener(() =>
            {
                returnBtn.Show(false);
                model.onReturn();
            });

            // The continue button is visible at once but has no listener until ShowContinuBtn adds
            // one.
            continueBtn.Show(true).RemoveAllListener();
            // With the defaults, the tip and the button listener arrive at 2 s, and continue fires
            // by itself at 4.5 s unless the button is clicked first.
            StartCoroutine(GameBase.EngineImport.PureCoroutine.Delay(OnContinueBtnClick, showBalanceDuration));

            StartCoroutine(ShowContinuBtn());
        }

        IEnumerator ShowContinuBtn()
        {
            yield return new WaitForSeconds(showContinueBtnDelay);
            continueTip.SetActive(true);
            continueBtn.SetSingleListener(OnContinueBtnClick);
        }

        public void OnContinueBtnClick()
        {
            // This also stops the player balance view Show coroutines started in
            // ShowPlayerBalanceViews, because they run on this behaviour.
            StopAllCoroutines();
            continueBtn.RemoveAllListener();
            if (onContinue != null)
            {
                onContinue();
            }
        }

        public virtual void ShowPlayerBalanceViews(BalanceSecondModel model)
        {
            // Example: with four views and three balance entries, views 0 to 2 show entries 0 to 2
            // and view 3 is hidden. playerInfos is read by the same index.
            for (int i = 0; i < playerBalanceViews.Count; i++)
            {
                if (i < model.balanceInfos.Length)
                {
                    playerBalanceViews[i].gameObject.SetActive(true);
                    var balanceInfo = model.balanceInfos[i];
                    var playerInfo = model.playerInfos[i];
                    SetPlayerAvatar(balanceInfo, playerInfo);
                    StartCoroutine(playerBalanceViews[i].Show(balanceInfo, playerInfo));
                }
                else
                {
                    playerBalanceViews[i].gameObject.SetActive(false);
                }
            }
        }

        private void SetPlayerAvatar(PlayerBalance playerBalance, PlayerInfoModel playerInfoModel)
        {
            // Avatars are looked up by seat. A missing or invalid avatar skips the animation, but
            // a big winner still gets the seat win effect.
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[(int)playerInfoModel.seat];
            if (playerBalance.isWinner)
            {
                // Only big winners get the extra seat effect; every winner plays the victory
                // animation with the big-win flag passed through.
                if (playerBalance.isBigWin)
                {
                    winEffectView.PlayNormalWinFX((int)playerInfoModel.seat);
                }
                if (avatar != null && avatar.isValid)
                {
                    avatar.PlayGeneralVictory(true, playerBalance.isBigWin);
                }
            }
            else
            {
                if (avatar != null && avatar.isValid)
                {
                    avatar.PlayGeneralDefeat(true);
                }
            }
        }

        private void Awake()
        {
            ResetView();
        }

        private void ResetView()
        {
            // Stops the auto-continue timer and any running balance views before the UI is
            // restored.
            StopAllCoroutines();
            mainUICanvas.SetActive(true);
            CameraManager.FindInstance.UICamera.enabled = true;
            tax.text = String.Empty;
            if (playerBalanceViews != null)
            {
                for (int i = 0; i < playerBalanceViews.Count; i++)
                {
                    playerBalanceViews[i].Reset();
                }
            }
            winEffectView.Clear();
        }
    }
}
