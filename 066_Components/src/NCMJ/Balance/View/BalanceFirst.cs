/*
 * Drives the first balance screen for the winning player. UpdateModel either hides and resets
 * everything or, on Reveal, turns off the main UI canvas and the UI camera, wires the continue
 * button to the model callback and starts PlayBalanceFirstAnimation. That coroutine aims the epic
 * camera at the winner, shows the winner panel and victory effects, and builds the winning hand
 * through TileHandAnim. It then chains the hand, a win-style window, the score and the share
 * button into one DOTween sequence tagged with this object, ending with the model callback. Reset
 * undoes all of it and turns the canvas and UI camera back on.
 */
using UnityEngine;
using static PrettyLog;
using Components;
using UnityEngine.UI;
using System;
using System.Linq;
using Mahjong;
using DG.Tweening;
using Components.UIAnimation;
using Common;
using Cheers;

namespace NCMJ.Balance.View
{
    [Provider("3DNCMJ", "BalanceFirst", "red", "white")]
    public class BalanceFirst : ModelingViewInTime<Model.BalanceModel1>
    {
        [SerializeField]
        Components.WinBalance3D.EpicCamera epicCamera;

        [SerializeField]
        float paiXingStartTime = 0.2f;

        [SerializeField]
        Components.UI.PlayerPanelView winnerInfo;

        [SerializeField]
        float lastKeepTime = 2;

        [SerializeField]
        Components.WinBalance3D.WinEffectView winEffectView;

        [SerializeField]
        TileHandAnim tileHandAnim;

        [SerializeField]
        WinStylesWindow winStylesWindow3;

        [SerializeField]
        WinStylesWindow winStylesWindow7;

        [SerializeField]
        Text totalScore;

        [SerializeField]
        UIAnimationInOutPlaylist totalScoreAnim;

        [SerializeField]
        UIAnimationInOutPlaylist shareBtnAnim;

        [SerializeField]
        Button btnContinue;

        [SerializeField]
        GameObject mainUICanvas;


        [TestModel("模型")]
        public Model.BalanceModel1 BalanceModel;

        protected override void UpdateModel(Model.BalanceModel1 model, ref float timeTaken)
        {
            // The object stays active only for Reveal, so a Hide model deactivates it before Reset
            // runs.
            gameObject.SetActive(model.op == Model.BalanceModel1.Operation.Reveal);

            if (model.op == Model.BalanceModel1.Operation.Hide)
            {
                Reset();
                return;
            }

            // The main canvas and UI camera stay off while the balance plays; Reset is the only
            // place here that turns them back on.
            mainUICanvas.SetActive(false);

            Components.SingletonSceneMonoBehaviour<Components.Cam.CameraManager>.FindInstance.UICamera.enabled = false;

            // Listeners are cleared first so repeated Reveal models don't stack several callbacks
            // on one click.
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() =>
            {
                model.callback();
            });

            // A second Reveal restarts the animation instead of running two copies of it side by
            // side.
            StopAllCoroutines();
            StartCoroutine(PlayBalanceFirstAnimation(model));
        }

        void Awake()
        {
            Reset();
        }

        [ClickMe]
        private void Reset()
        {
            // The DOTween sequences built here and in PlayBalanceFirstAnimation are tagged with
            // this object, so Kill(this) stops them together with the coroutines.
            StopAllCoroutines();
            DOTween.Kill(this);
            winEffectView.Clear();
            tileHandAnim.ResetWinHand();
            epicCamera.ResetShot();
            winnerInfo.GetComponent<UIAnimationInOutPlaylist>().PlayOut();
            winStylesWindow3.Reset();
            winStylesWindow7.Reset();
            totalScoreAnim.PlayOut();
            shareBtnAnim.PlayOut();

            mainUICanvas.SetActive(true);
            Components.SingletonSceneMonoBehaviour<Components.Cam.CameraManager>.FindInstance.UICamera.enabled = true;
        }

        System.Collections.IEnumerator PlayBalanceFirstAnimation(Model.BalanceModel1 model)
        {
            // Only the first balance flagged as winner is used; the other player balances are
            // ignored by this screen.
            Model.NCMJPlayerBalance winPlayerBalance = model.playerBalances.FirstOrDefault(x => x.isWinner);

            // The camera shot runs as its own coroutine, and the panel and hand are delayed by
            // paiXingStartTime so they appear after the shot has begun.
            StartCoroutine(epicCamera.PlayEpicShot(winPlayerBalance.seat));

            yield return new WaitForSeconds(paiXingStartTime);

            winnerInfo.Show(winPlayerBalance.playerModel);
            PlayEpicVictory((int)winPlayerBalance.seat, winPlayerBalance.isBigWin);

            winnerInfo.GetComponent<Components.UIAnimation.UIAnimationInOutPlaylist>().PlayIn();

            tileHandAnim.MakeWinHand(winPlayerBalance.handGroups, winPlayerBalance.handTileCodes, model.zhengJing, model.fuJing);

            var seq = DOTween.Sequence().SetId(this);
            seq.Append(tileHandAnim.ShowWinHandCo());

            // The window is chosen by how many win styles there are: with 3 or fewer,
            // winStylesWindow3 is used; with 4 or more, winStylesWindow7.
            if (winPlayerBalance.winStyleInfos.Count <= 3)
                seq.Append(winStylesWindow3.Show(winPlayerBalance));
            else
                seq.Append(winStylesWindow7.Show(winPlayerBalance));

            // The score text is set inside the sequence, so it changes just before its
            // in-animation plays and not when the sequence is built.
            seq.AppendCallback(() => totalScore.text = winPlayerBalance.gameScore.ToString());
            seq.Append(totalScoreAnim.PlayIn().tween);

            seq.Append(shareBtnAnim.PlayIn().tween);

            seq.AppendInterval(lastKeepTime);

            // After the share button appears and lastKeepTime has passed, the callback fires
            // without a click; the continue button can fire it sooner.
            seq.AppendCallback(() => model.callback());
        }

        void PlayEpicVictory(int winSeatType, bool isBigWin)
        {
            // The winner's seat value is used directly as the index into the avatar list; a
            // missing or invalid avatar just skips the victory animation.
            var ap = Common.RoomPlayerAvatar.GetInstance(false).Avatars[winSeatType];

            if (ap != null && ap.isValid)
            {
                ap.PlayGeneralVictory(true, true);
            }

            // The extra win effect plays only for a big win.
            if (isBigWin)
            {
                winEffectView.PlayNormalWinFX(winSeatType);
            }
        }

        [ClickMe]
        public void TestModelWithCallBack()
        {
            BalanceModel.callback = () => { };
            UpdateModel(BalanceModel);
        }
    }
}
