/*
 * Runs the winner's end-of-round screen. When model.show is false, UpdateModel hides everything
 * through Reset. Otherwise it hides the main UI canvas and UI camera, binds the continue button to
 * model.onFinish and restarts PlayWinBalanceAnimation. That coroutine moves the camera to the
 * winner, shows the winner panel and victory effects, and deals the winning cards. It then fills
 * in taxi and score, chains the uiAnims entrance tweens, and calls onFinish after a hold. Reset
 * undoes all of this and restores the canvas and camera.
 */
using System.Collections;
using System.Collections.Generic;
using Cheers;
using Common;
using Common.GameModel;
using Components;
using Components.Cam;
using Components.UIAnimation;
using Components.WinBalance3D;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PDK.View
{
    public class BalanceFirstView : ModelingViewInTime<PDKBalanceModel1>
    {
        [SerializeField] private Components.UI.PlayerPanelView winnerInfo;
        public PDKPaiXings3DView paiXing3DView;
        public WinEffectView winEffectView;
        public TaxiCountView taxiCountView;
        public GameObject content;
        public GameObject taxiCountRoot;
        public Text taxiCountText;
        public Text scoreText;
        public Button btnContinue;
        public GameObject mainUICanvas;
        public UIAnimationInOutPlaylist[] uiAnims;
        [SerializeField] private GameObject pokerLight;

        /// <summary>
        /// Seconds the finished screen stays up before onFinish is called automatically.
        /// </summary>
        private float lastKeepTime = 2f;

        protected override void UpdateModel(PDKBalanceModel1 model, ref float timeTaken)
        {
            gameObject.SetActive(model.show);
            if (pokerLight != null)
            {
                pokerLight.SetActive(model.show);
            }

            if (!model.show)
            {
                Reset();
                return;
            }
            mainUICanvas.SetActive(false);
            SingletonSceneMonoBehaviour<CameraManager>.FindInstance.UICamera.enabled = false;
            // Clearing first keeps only the current model's onFinish on the button.
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener((() => { model.onFinish(); }));
            
            // Stops any earlier run; sequences are tagged with this, so Kill(this) also removes
            // the old tween.
            StopAllCoroutines();
            DOTween.Kill(this);
            StartCoroutine(PlayWinBalanceAnimation(model));
        }

        private IEnumerator PlayWinBalanceAnimation(PDKBalanceModel1 model)
        {
            // Waits for the camera move here, and below for the deal delay reported by the winner
            // seat's PDKPaiXingView.
            yield return StartCoroutine(paiXing3DView.ShowCameraMove(model.winerBalance.seat));
            winnerInfo.Show(model.playerModel);
            PlayEpicVictory((int) model.winerBalance.seat, model.winerBalance.isBigWin);
            winnerInfo.GetComponent<UIAnimationInOutPlaylist>().PlayIn();
            yield return StartCoroutine(paiXing3DView.ShowPaiXing(model.winerBalance.seat, model.cards));
            content.SetActive(true);
            // The taxi part only shows for a positive count; for example, 2 shows both icons and
            // the text "X2".
            taxiCountRoot.SetActive(model.winerBalance.winTaxiCount > 0);
            if (model.winerBalance.winTaxiCount > 0)
            {
                taxiCountView.PlayTaxiCount(model.winerBalance.winTaxiCount);
                taxiCountText.text = $"X{model.winerBalance.winTaxiCount}";
            }

            scoreText.text = model.winerBalance.score.ToString();
            // SetId(this) lets Reset and UpdateModel stop this sequence with DOTween.Kill(this).
            var tween = DOTween.Sequence().SetId(this);
            foreach (var anim in uiAnims)
            {
                tween.Append(anim.PlayIn().tween);
            }

            tween.AppendInterval(lastKeepTime);
            // onFinish runs here after the hold, whether or not the continue button was pressed.
            tween.AppendCallback((() => { model.onFinish(); }));
        }

        void PlayEpicVictory(int winSeatType, bool isBigWin)
        {
            // The seat value indexes the avatar list; a big win also plays the win effect for that
            // seat.
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[winSeatType];
            if (avatar != null && avatar.isValid)
            {
                avatar.PlayGeneralVictory(true, true);
            }

            if (isBigWin)
            {
                winEffectView.PlayNormalWinFX(winSeatType);
            }
        }

        private void Awake()
        {
            // Starts in the hidden state, with the main canvas and UI camera switched on.
            Reset();
        }
        
        [ClickMe]
        void Reset()
        {
            StopAllCoroutines();
            DOTween.Kill(this);
            winEffectView.Clear();
            paiXing3DView.Reset();
            winnerInfo.GetComponent<UIAnimationInOutPlaylist>().PlayOut();
            foreach (var anim in uiAnims)
            {
                anim.PlayOut();
            }
            content.SetActive(false);
            taxiCountRoot.SetActive(false);
            taxiCountView.Reset();
            mainUICanvas.SetActive(true);
            SingletonSceneMonoBehaviour<CameraManager>.FindInstance.UICamera.enabled = true;
        }

        [TestModel("模型")]
        public PDKBalanceModel1 BalanceModel;
        
        [ClickMe]
        public void TestModelWithCallBack()
        {
            // Test hook: gives the inspector model an empty callback before showing it.
            BalanceModel.onFinish = () => { };
            UpdateModel(BalanceModel);
        }
    }
}
