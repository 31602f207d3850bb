/*
 * Plays the winner settlement screen. When the model's isShow flag is true, UpdateModel hides the
 * main UI and the UI camera, resets the view and starts the Show coroutine. Show runs the winner's
 * camera shot, fills in the player panel, victory animation, effects, rank models, scores and
 * score cards, chains the score animations, waits a fixed time and then continues as if Continue
 * were clicked. A model with isShow false goes to DoClose, which restores the main UI and camera
 * and clears the cards, effects and camera shot. The seat number can be remapped by an optional
 * AngleIndexMapper before it is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ChinesePokerAI;
using Cheers;
using Common;
using Common.GameModel;
using Components;
using Components.Attributes;
using Components.Avatar;
using Components.Cam;
using Components.UI;
using Components.UIAnimation;
using Components.WinBalance3D;
using DG.Tweening;
using GameBase;
using PokerGames.SDH.Room.View;
using UnityEngine;
using UnityEngine.UI;
using static GameImport;
using Seq = DG.Tweening.Sequence;


namespace SDH.View
{
    public class WinBalanceView : ModelingViewInTime<WinBalanceView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool isShow = true;

            public TSeatType winnerSeat;

            public bool isBigWin;

            public ScoreRank scoreRank;

            public int level;

            public int multiplier;

            public int askScore;

            public int gotScore;

            public bool IsDealerGiveUp;

            public PlayerModel playerModel;

            public List<TCardNo> scoreList;

            public Action continueCallback;

            public Action onShow;
        }
        [SerializeField] private float m_UiCameraSize = 5.0f; //解结算界面更换默认摄像机时，相机需切为结束动画相机的大小
        [SerializeField] private GameObject m_ViewObj;
        [SerializeField] private EpicCamera m_EpicCamera;
        [SerializeField] private PlayerPanelView m_WinerPlayer;
        [SerializeField] private CanvasGroup[] m_NeedResetCanvasGoupArray;
        [SerializeField] private UIAnimationPlaylist[] m_PlayList;
        [SerializeField] private BalanceSmallCardPool m_ScorePool;
        [SerializeField] private GameObject m_MainUiCanvas;
        [SerializeField] private RectTransform m_ScoreBgTrans;
        [SerializeField] private GameObject m_ScoreEfxObj;
        [SerializeField] private Text m_AskScoreText;
        [AllowNone]
        [SerializeField] private Text m_MultiplierText;
        [SerializeField] private Text m_GotScoreText;
        [SerializeField] private WinEffectView m_WinEffectView;
        [SerializeField] private GameObject m_ScoreRankObj;
        [SerializeField] private RankModel[] m_TypesRank;//排名类型
        [SerializeField] private float m_ExtraWaitTime = 3f;
        [AllowNone]
        [SerializeField] private Camera m_UiCamera;
        [SerializeField] private Transform m_RankUpParentTrans;
        [SerializeField] private Transform m_RankDownParentTrans;
        [AllowNone]
        [SerializeField] private GameObject dealerGiveUpObj;
        /// <summary>
        /// The model is kept so that the Show coroutine and OnClickContinue can read it after
        /// UpdateModel returns.
        /// </summary>
        private Model m_Model;

        [AllowNone]
        [SerializeField] AngleIndexMapper _indexMapper;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            m_Model = model;
            if (m_Model.isShow)
            {
                gameObject.SetActive(true);
                // onShow is invoked before Init resets the view.
                model.onShow?.Invoke();
                Init();
                // The optional UI camera gets the configured orthographic size before the
                // coroutine starts.
                if (m_UiCamera != null)
                {
                    m_UiCamera.orthographicSize = m_UiCameraSize;
                }
                // Show runs over several frames, and UpdateModel returns before it finishes.
                StartCoroutine(Show());
            }
            else
            {
                DoClose();
            }
        }

        IEnumerator Show()
        {
            // Without a mapper the raw seat number is used. The resulting index drives the camera
            // shot, the panel, the avatar and the win effect.
            int index = _indexMapper != null ? _indexMapper[(int)m_Model.winnerSeat] : (int)m_Model.winnerSeat;
            // The view object stays hidden until the camera shot coroutine has finished.
            yield return StartCoroutine(m_EpicCamera.PlayEpicShot((TSeatType)index));
            m_ViewObj.SetActive(true);

            // The player model's index is overwritten with the mapped seat before the panel shows
            // it.
            m_Model.playerModel.index = index;
            m_WinerPlayer.Show(m_Model.playerModel);
            PlayGeneralVictory(index);
            if (m_Model.isBigWin)
            {
                m_WinEffectView.PlayNormalWinFX(index);
            }

            UpdateRankModels(m_Model.scoreRank, m_Model.level);
            m_AskScoreText.text = m_Model.askScore.ToString();
            if (m_MultiplierText != null)
            {
                // The multiplier text is the number followed by the suffix in the literal, and it
                // is shown only when a multiplier Text is assigned.
                m_MultiplierText.text = m_Model.multiplier.ToString() + "倍";
                m_MultiplierText.gameObject.SetActive(true);
            }
            m_GotScoreText.text = m_Model.gotScore.ToString();
            m_ScorePool.UpdateModel(m_Model.scoreList);
            if (dealerGiveUpObj != null)
            {
                dealerGiveUpObj.SetActive(m_Model.IsDealerGiveUp);
            }
            Seq seq = DOTween.Sequence();
            PlayScoreAnimation(ref seq);
            // Show waits for every chained score tween, then waits m_ExtraWaitTime (3s by
            // default), then continues without user input.
            yield return seq.WaitForCompletion();
            yield return new WaitForSeconds(m_ExtraWaitTime);
            OnClickContinue();
        }

        private void PlayGeneralVictory(int winSeatType)
        {
            AvatarPlayer player = RoomPlayerAvatar.GetInstance(false).Avatars[winSeatType];
            if (player != null && player.isValid)
            {
                player.PlayGeneralVictory(true, false);
            }
        }

        private void UpdateRankModels(ScoreRank rank, int level)
        {
            // The entry must hold exactly two prefabs; otherwise no rank model is shown.
            RankModel modelA = m_TypesRank.FirstOrDefault((ra) => ra.IsMatch(rank, level));
            if (modelA.NameModels == null || modelA.NameModels.Length != 2)
            {
                return;
            }

            for (int i = 0; i < modelA.NameModels.Length; ++i)
            {
                // The first prefab goes under the up parent and the second under the down parent.
                Transform parentTrans = i == 0 ? m_RankUpParentTrans : m_RankDownParentTrans;
                ShowRankModel(parentTrans, modelA.NameModels[i]);
            }
        }

        private void ShowRankModel(Transform parentTrans, GameObject prefab)
        {
            GameObject model = GameObject.Instantiate(prefab);
            model.transform.SetParent(parentTrans);
            model.transform.localPosition = Vector3.zero;
            // Each instance gets the same fixed local position, scale and rotation under its
            // parent.
            model.transform.localScale = new Vector3(110f, 200f, 110f);
            model.transform.localEulerAngles = new Vector3(90f, -180f, 0f);
            model.SetActive(true);
        }

        private void Init()
        {
            // Init hides the main UI canvas and disables the CameraManager UI camera; DoClose
            // turns both back on.
            m_MainUiCanvas.SetActive(false);
            SingletonSceneMonoBehaviour<CameraManager>
                .FindInstance
                .UICamera
                .enabled = false;

            m_ViewObj.SetActive(false);
            m_ScoreEfxObj.SetActive(false);
            m_ScoreRankObj.SetActive(false);
            // Rank models and score cards from an earlier showing are removed before new ones are
            // created.
            m_RankUpParentTrans.DestroyAllChildren();
            m_RankDownParentTrans.DestroyAllChildren();
            m_ScorePool.Clear();
            // The score background returns to its fixed starting offset before the animations move
            // it.
            m_ScoreBgTrans.anchoredPosition = new Vector2(-1345.21f, 0f);
            // Every listed canvas group becomes transparent. The last one also stays
            // non-interactable until the score animations enable it again.
            for (int i = 0; i < m_NeedResetCanvasGoupArray.Length; ++i)
            {
                m_NeedResetCanvasGoupArray[i].alpha = 0;
            }
            m_NeedResetCanvasGoupArray[m_NeedResetCanvasGoupArray.Length - 1].interactable = false;
        }

        private void PlayScoreAnimation(ref Seq seq)
        {
            // Each playlist is started and appended, so they run one after another in array order.
            // With 7 playlists, for example, index 1 reveals the rank object, index 4 shows the
            // score effect and index 5 (Length minus 2) makes the last canvas group interactable.
            for (int i = 0; i < m_PlayList.Length; ++i)
            {
                Tween tween = m_PlayList[i].Play().tween;
                if (1 == i)
                {
                    tween.OnComplete(
                        () => m_ScoreRankObj.SetActive(true)
                        );
                }
                else if (i == m_PlayList.Length - 2)
                {
                    tween.OnComplete(
                        () => m_NeedResetCanvasGoupArray[m_NeedResetCanvasGoupArray.Length - 1].interactable = true
                    );
                }
                if (4 == i)
                {
                    tween.OnComplete(
                        () => m_ScoreEfxObj.SetActive(true)
                    );
                }
                seq.Append(tween);
            }
        }

        public void OnClickContinue()
        {
            // Stopping coroutines ends a Show that is still running, so an early click and the
            // automatic continue do not both reach the callback from one run. The view itself
            // stays up until a model with isShow false arrives.
            StopAllCoroutines();
            m_RankUpParentTrans.DestroyAllChildren();
            m_RankDownParentTrans.DestroyAllChildren();
            m_Model.continueCallback?.Invoke();
        }

        private void DoClose()
        {
            // Any running Show is stopped before the main UI, UI camera, card pool, win effect and
            // camera shot are restored.
            StopAllCoroutines();
            m_MainUiCanvas.SetActive(true);
            SingletonSceneMonoBehaviour<CameraManager>
                .FindInstance
                .UICamera
                .enabled = true;
            m_ScorePool.Clear();
            m_WinEffectView.Clear();
            m_EpicCamera.ResetShot();
            m_ViewObj.SetActive(false);
        }

        [ClickMe("测试叫分得分动画")]
        private void TestPlayScoreAnimation()
        {
            // The test resets the view and replays only the score animations, without the camera
            // shot or model data.
            Init();
            Seq seq = DOTween.Sequence();
            PlayScoreAnimation(ref seq);
        }
    }
}
