/*
 * Plays the first end-of-round screen for the winning seat. A model with show true hides the main
 * UI canvas and the UI camera, and wires the continue button to model.onFinish. It then cancels
 * any playback already running and starts a chain of steps: a camera move to the winner, the
 * winner panel and victory effects, the winner's cards through DDZPaiXings3DView, then the info
 * panel and each uiAnims entry in turn. After lastKeepTime, onFinish is invoked, and the continue
 * button invokes it too. A model with show false, and Awake, run Reset, which undoes these
 * changes.
 */
using System;
using System.Collections;
using Cheers;
using Components;
using DG.Tweening;
using ChinesePokerAI;
using Common;
using Common.GameModel;
using Components.Avatar;
using Components.Cam;
using Components.PlayerInfo;
using Components.UI;
using Components.UIAnimation;
using Components.WinBalance3D;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DDZ.View
{
    /// <summary>
    /// 斗地主结算View 1
    /// </summary>
    public class DDZBalanceFirstView : ModelingViewInTime<DDZBalanceModel1>
    {
        [SerializeField] private PlayerPanelView winnerInfo;
        public DDZPaiXings3DView paiXing3DView;
        public WinEffectView winEffectView;
        public GameObject content;
        public Button btnContinue;
        public GameObject mainUICanvas;
        public UIAnimationInOutPlaylist[] uiAnims;
        [SerializeField] GameObject pokerLight;
        /// <summary>
        /// 剩余时间
        /// </summary>
        public float lastKeepTime=2.0f;

        [SerializeField] private GameObject bigWin;
        [SerializeField] private GameObject diZhuFlag;
        [SerializeField] private GameObject spring;
        [SerializeField] private Text daoFan;
        [SerializeField] private Text score;
        [SerializeField] private Text bombCount;
        [SerializeField] private Text askScore;
        #region ClickMe
        
        [TestModel("模型")]
        public DDZBalanceModel1 BalanceModel;

        #endregion
        
        protected override void UpdateModel(DDZBalanceModel1 model, ref float timeTaken)
        {
            // The view, and pokerLight if it is set, follow show, so a hide model only needs show
            // false.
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
            mainUICanvas.SetActive (false);
            CameraManager.FindInstance.UICamera.enabled = false;
            // Listeners are replaced, not added, so each model's onFinish is the only handler on
            // the button.
            btnContinue.onClick.RemoveAllListeners();
            btnContinue.onClick.AddListener(() =>
            {
                model.onFinish.Invoke();
            });
            // Cancels the coroutines and tweens of an earlier show, so a repeated model restarts
            // from the camera move instead of running two sequences.
            StopAllCoroutines();
            DOTween.Kill(this);
            StartCoroutine(PlayWinBalanceAnimation(model));
        }

        IEnumerator PlayWinBalanceAnimation(DDZBalanceModel1 model)
        {
            // Each step is waited on with yield return StartCoroutine, so the hand appears only
            // after the camera move ends.
            yield return StartCoroutine(paiXing3DView.ShowCameraMove(model.winerBalance.seat));
            winnerInfo.Show(model.playerModel);
            // The seat value is used as an index into the avatar list and the win effects.
            PlayEpicVictory((int) model.winerBalance.seat, model.winerBalance.isBigWin);
            winnerInfo.GetComponent<UIAnimationInOutPlaylist>().PlayIn();
            yield return StartCoroutine(paiXing3DView.ShowPaiXing(model.winerBalance.seat, model.cards));
            content.SetActive(true);
            UpdateDDZInfo(model.winerBalance);
            // SetId(this) ties the sequence to the DOTween.Kill(this) calls in UpdateModel and
            // Reset.
            var seq = DOTween.Sequence().SetId(this);
            foreach (var playList in uiAnims)
            {
                
                // Append puts the in-animations one after another in array order, not all at once.
                seq.Append(playList.PlayIn().tween);
            }
            
            seq.AppendInterval(lastKeepTime);
            seq.AppendCallback(()=>
            {
                model.onFinish.Invoke();
            });
        }

        #region 斗地主结算面板

        void UpdateDDZInfo(DDZPlayerBalance info)
        {
            bigWin?.SetActive(info.isBigWin);
            diZhuFlag.SetActive(info.isDiZhu);
            spring.SetActive(info.isSpring);
            SetDaoFan(info.daoFanType);

            score.text = info.score.ToString();
            // The bomb and bid rows are hidden when the value is 0 or below, so the -1 defaults
            // also hide them.
            if (info.bombCount > 0)
            {
                bombCount.transform.parent.gameObject.SetActive(true);
                bombCount.text = info.bombCount.ToString();
            }
            else
            {
                bombCount.transform.parent.gameObject.SetActive(false);
            }

            if (info.askScore > 0)
            {
                askScore.transform.parent.gameObject.SetActive(true);
                askScore.text = info.askScore.ToString();
            }
            else
            {
                askScore.transform.parent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The row is shown first and hidden again for Disabled or any value without a label.
        /// </summary>
        void SetDaoFan(DaoFanType type)
        {
            daoFan.transform.parent.gameObject.SetActive(true);
            switch (type)
            {
                case DaoFanType.Dao:
                    daoFan.text = "倒";
                    break;
                case DaoFanType.Gen:
                    daoFan.text = "跟";
                    break;
                case DaoFanType.Fan:
                    daoFan.text = "反";
                    break;
                case DaoFanType.Disabled:
                default:
                    daoFan.transform.parent.gameObject.SetActive(false);
                    break;
            }
        }
        #endregion

        #region DDZ特效
        void PlayEpicVictory(int winSeatType, bool isBigWin)
        {
            // Avatars is indexed by the seat value. The victory animation plays only when that
            // avatar exists and is valid, and the big-win effect plays only when isBigWin is true.
            var avatar = RoomPlayerAvatar.GetInstance(false).Avatars[winSeatType];
            if (avatar != null && avatar.isValid)
            {
                avatar.PlayGeneralVictory();
            }
            if(isBigWin)
            {
                 winEffectView.PlayNormalWinFX(winSeatType);
            }
            
        }
        #endregion
        /// <summary>
        /// Running Reset on start means the view begins hidden, with the main UI and UI camera on.
        /// </summary>
        void Awake()
        {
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
            mainUICanvas.SetActive (true);
            CameraManager.FindInstance.UICamera.enabled = true;
        }
        
        #region ClickMe



        /// <summary>
        /// Gives the test model an empty onFinish so that the button and the sequence end have a
        /// callback to invoke, then sends the model through the base class entry point.
        /// </summary>
        [ClickMe]
        public void TestModelWithCallBack()
        {
            BalanceModel.onFinish = () =>
            {
            };
            base.UpdateModel(BalanceModel);
        }
        #endregion
    }
    [Serializable]
    public class DDZBalanceModel1
    {
        public bool show;
        /// <summary>
        /// The cards shown for the winner's seat.
        /// </summary>
        public System.Collections.Generic.List<TCardNo> cards;
        public DDZPlayerBalance winerBalance;
        public PlayerModel playerModel;

        /// <summary>
        /// Invoked by the continue button and by the end of the animation sequence.
        /// </summary>
        public System.Action onFinish;

        public DDZBalanceModel1()
        {
        }

        public DDZBalanceModel1(bool show)
        {
            this.show = show;
        }
    }

    [Serializable]
    public class DDZPlayerBalance : PlayerInfoModel
    {
        public int score;
        public bool isBigWin;
        public bool isSelfWin;
        public bool isDiZhu;
        public DaoFanType daoFanType;
        public bool isSpring;
        public int bombCount;
        public int askScore;
    }
}
