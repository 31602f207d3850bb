/*
 * Plays the first balance stage, a big-win showcase, when its model arrives. UpdateModel hides the
 * main UI canvas and the UI camera, wires the continue button and starts PlayBigWin. PlayBigWin
 * runs PlayPlayerBigWin for each big-win player in turn: an epic camera shot on the seat, the
 * winner panel, a victory animation on that seat's avatar, then the player's balance view. After
 * the last player it waits lastKeepTime and calls finishCallback. Reset runs on Awake and whenever
 * the model hides the view; it stops the sequence and restores the camera, the canvas and the
 * panels.
 */
using Components.Attributes;
using Components.Cam;
using Components.PlayerInfo;
using Components.UIAnimation;
using Components.UI;
using Components.WinBalance3D;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Component = UnityEngine.Component;
using Cheers;
using Common;
using Common.GameModel;

namespace Components.Balance
{
    [GameBase.EventQueueMessage("", "game.balance.view")]
    [Serializable]
    public class BalanceFirstModel
    {
        public bool isShow;
        public PlayerInfoModel[] playerInfos;
        /// <summary>
        /// balanceInfos and playerInfos are read by the same index, so playerInfos must be at least
        /// as long as balanceInfos.
        /// </summary>
        public PlayerBalance[] balanceInfos;
        /// <summary>
        /// Invoked by the continue button, and also at the end of PlayBigWin.
        /// </summary>
        public Action finishCallback;
        public Action onShow;
    }

    [Serializable]
    public class PlayerBalance
    {
        public bool isBigWin;
        public bool isWinner;
        public PlayerModel playerModel;

    }

    public class BalanceFirst : ModelingViewInTime<BalanceFirstModel>
    {     
        [SerializeField]
        EpicCamera epicCamera;
        [SerializeField]
        PlayerPanelView winnerInfo;
        [SerializeField]
        PlayerBalanceInfoView playerBalanceView;
        [SerializeField]
        float playerBalanceViewStartTime = 0.2f;
        [SerializeField]
        float playerBalanceViewResetTime = 0.2f;
        [SerializeField]
        float lastKeepTime = 1.0f;

        [SerializeField]
        Button btnContinue;

        [SerializeField]
        GameObject mainUICanvas;
        [SerializeField]
        [AllowNone] GameObject pokerLight;

        protected override void UpdateModel(BalanceFirstModel model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
            if (pokerLight != null)
            {
                pokerLight.SetActive(model.isShow);
            }
            if (!model.isShow)
            {
                Reset();
                return;
            }
            model.onShow?.Invoke();
            mainUICanvas.SetActive(false);
            CameraManager.FindInstance.UICamera.enabled = false;
            // Listeners are cleared before adding, so callbacks from earlier models do not pile up
            // on the button.
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() => 
            {
                model.finishCallback();
            });
            // Stops any showcase still running from an earlier model, so it does not keep driving
            // the camera and panels alongside the new one.
            StopAllCoroutines();
            StartCoroutine(PlayBigWin(model));
        }
        private void Awake()
        {
            Reset();
        }

        [ClickMe]
        private void Reset()
        {
            StopAllCoroutines();

            ResetPlayerBigWinView();
            epicCamera.ResetShot();
            mainUICanvas.SetActive(true);
            CameraManager.FindInstance.UICamera.enabled = true;
        }

        private void ResetPlayerBigWinView()
        {
            winnerInfo.GetComponent<UIAnimationInOutPlaylist>().PlayOut();
            playerBalanceView.Reset();
        }

        private IEnumerator PlayBigWin(BalanceFirstModel model)
        {
            // Example: with four entries where indices 1 and 3 are big wins, bigWinCount is 2.
            // Index 1 plays, then the panels reset and the sequence waits
            // playerBalanceViewResetTime. Index 3 plays with no reset after it, and lastKeepTime
            // passes before finishCallback. With no big wins the sequence only waits lastKeepTime.
            int bigWinCount = model.balanceInfos.Count(x => x.isBigWin);
            int showCount = 0;
            for (int i = 0; i < model.balanceInfos.Length; i++)
            {
                if (model.balanceInfos[i].isBigWin)
                {
                    showCount++;
                    yield return StartCoroutine(PlayPlayerBigWin(model.playerInfos[i], model.balanceInfos[i]));
                    // The reset is skipped after the last big winner, so that player's panel stays
                    // up during lastKeepTime.
                    if (showCount != bigWinCount)
                    {
                        ResetPlayerBigWinView();
                        yield return new WaitForSeconds(playerBalanceViewResetTime);
                    }
                }
            }
            yield return new WaitForSeconds(lastKeepTime);
            model.finishCallback();
        }

        private IEnumerator PlayPlayerBigWin(PlayerInfoModel playerInfo, PlayerBalance balanceInfo)
        {
            // The camera shot is started without waiting on it, so it runs alongside the panel and
            // balance animations.
            StartCoroutine(epicCamera.PlayEpicShot(playerInfo.seat));
            yield return new WaitForSeconds(playerBalanceViewStartTime);
            winnerInfo.Show(balanceInfo.playerModel);

            PlayEpicVictory((int)playerInfo.seat);

            winnerInfo.GetComponent<UIAnimationInOutPlaylist>().PlayIn();
            // This player's showcase ends only when the balance view's Show coroutine finishes.
            yield return StartCoroutine(playerBalanceView.Show(balanceInfo, playerInfo));
        }
        private void PlayEpicVictory(int winSeatType)
        {
            // Avatars are indexed by the seat value cast to int; an empty or invalid slot just
            // skips the victory animation.
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[winSeatType];
            if (avatar != null && avatar.isValid)
            {
                avatar.PlayGeneralVictory(true, true);
            }
        }
    }
}
