/*
 * Runs the end-of-round result screen. UpdateModel either tears everything down through Reset, or
 * hides the main UI, disables the UI camera and starts a coroutine. The coroutine moves the camera
 * to the winner, plays the winner's victory action, chains the entry tween of each UI animation,
 * and calls the model's onFinish after lastKeepTime. Reset, which also runs on Awake, undoes all
 * of this, so the two must be changed together.
 */
using DG.Tweening;
using GameBase;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Cheers;
using Components;
using UnityEngine;
using UnityEngine.UI;
using Common;
using Components.PlayerInfo;
using Components.Avatar;
using Components.Cam;
using Components.UI;
using Components.UIAnimation;
using Common.GameModel;
using Components.WinBalance3D;
using PDK.View;

namespace PokerGames.BT.Script
{
    /// <summary>
    /// 输赢结算(无控制器，由LineQueue调用输入数据)
    /// </summary>
    public class WinBalanceView : ModelingViewInTime<BTBalanceModel1>
    {
        #region 属性
        public PDKPaiXings3DView paiXing3DView;
        public WinEffectView winEffectView;
        public GameObject content;

        public Text[] scoreTexts;

        public TextVerticalGradientColor[] scoreUnits;
        public TextVerticalGradientColor[] scoreCounts;

        public Button btnContinue;

        /// <summary>
        /// 玩法MainUI的Canvas
        /// </summary>
        public GameObject mainUICanvas;

        public UIAnimationInOutPlaylist[] uiAnims;

        /// <summary>
        /// Seconds held after the last UI animation before onFinish is called automatically.
        /// </summary>
        float lastKeepTime = 2f;//最后等待的时间

        [SerializeField]
        private GameObject pokerLight;//3D扑克的牌光效

        #endregion

        #region 测试参数


        [TestModel("模型")]
        public BTBalanceModel1 BalanceModel;
        #endregion

        #region unity生命周期方法

        protected override void UpdateModel(BTBalanceModel1 model, ref float timeTaken)
        {
            // show drives both this object and the optional 3D card light.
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

            // Clearing the listeners first stops those from earlier rounds from stacking up, so a
            // click calls only this model's onFinish.
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() => { model.onFinish(); });
            // Stops the coroutine and tweens of a previous run, so showing again restarts from the
            // beginning.
            StopAllCoroutines();
            DOTween.Kill(this);
            StartCoroutine(PlayWinBalanceAnimation(model));

        }

        /// <summary>
        /// 播放结算界面动画
        /// </summary>
        /// <returns></returns>
        IEnumerator PlayWinBalanceAnimation(BTBalanceModel1 model)
        {
            //第一步:镜头对准获胜方
            yield return StartCoroutine(paiXing3DView.ShowCameraMove(model.winerBalance.seat));

            // The seat's enum value is used as the avatar index, so it must fall within the
            // Avatars collection.
            PlayEpicVictory((int)model.winerBalance.seat, model.winerBalance.isBigWin);
            content.SetActive(true);


            // Tagged with this component so that Reset and UpdateModel can kill it. Each PlayIn
            // tween starts after the previous one ends.
            Sequence timeline = DOTween.Sequence().SetId(this);
            foreach (var anim in uiAnims)
            {
                timeline.Append(anim.PlayIn().tween);
            }

            timeline.AppendInterval(lastKeepTime);
            timeline.AppendCallback(() =>
            {
                model.onFinish();
            });
        }


        #endregion

        #region Epic Victory (播放一些表示胜利的动作)

        void PlayEpicVictory(int winSeatType, bool isBigWin)
        {
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[winSeatType];
            // A seat without a valid avatar skips the victory action, but a big win still plays
            // the effect.
            if (avatar != null && avatar.isValid)
            {
                avatar.PlayGeneralVictory(true, true);
            }

            if (isBigWin)
            {
                winEffectView.PlayNormalWinFX(winSeatType);
            }
        }

        #endregion

        private void Awake()
        {
            // Starts hidden, with the main UI and the UI camera restored.
            Reset();
        }

        [ClickMe]
        private void Reset()
        {
            StopAllCoroutines();
            DOTween.Kill(this);

            winEffectView.Clear();
            paiXing3DView.Reset();

            foreach (var anim in uiAnims)
            {
                anim.PlayOut();
            }

            // Restores what UpdateModel switched off before the animation.
            content.SetActive(false);
            mainUICanvas.SetActive(true);
            SingletonSceneMonoBehaviour<CameraManager>.FindInstance.UICamera.enabled = true;
        }

        [ClickMe]
        public void TestModelWithCallBack()
        {
            // Sets an empty callback so the continue button and the timeline do not invoke a null
            // delegate during a manual test.
            BalanceModel.onFinish = () => { };
            UpdateModel(BalanceModel);
        }

    }

    /// <summary>
    /// 结算展示所需的信息
    /// </summary>
    [Serializable]
    public class BTBalanceModel1
    {
        public bool show;
        public List<ChinesePokerAI.TCardNo> cards;
        public BTPlayerBalance winerBalance;
        public PlayerModel playerModel;
        /// <summary>
        /// 关闭结算界面后的回调
        /// </summary>
        public Action onFinish;


        public BTBalanceModel1()
        {
        }

        public BTBalanceModel1(bool show)
        {
            this.show = show;
        }
    }

    [Serializable]
    public class BTPlayerBalance : PlayerInfoModel
    {
        //各种玩法的结算分数统计在scores 
        public Dictionary<int, int> scores;

        /// <summary>
        /// 是不是赢家
        /// </summary>
        public bool isWinner;

        public bool isBigWin;

        public bool isSelf;
    }
}
