/*
 * Shows the end-of-round balance screen for a model and closes it once. UpdateModel wires the
 * next-game and return views first. On a hide request it then resets the view; otherwise it hides
 * the main UI canvas and UI camera, fills player rows through didReceiveBalanceInfo, and starts
 * two coroutines: an automatic continue through PureCoroutine.Delay with 5.5 seconds, and enabling
 * the continue button after LeastBalanceTimeLeast. Either one reaches OnBtnContinueClick, which
 * uses m_IsFinishBalance to run the model's onFinish once per showing. ResetView undoes all of
 * this, including stopping pending coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.View;
using GameBase.EngineImport;
using Components;
using Components.Cam;
using Components.UI;
using UnityEngine;
using UnityEngine.UI;

namespace PHZ
{
    public class GameBalanceScene : ModelingViewInTime<ZiPaiBalanceModel>
    {
        public List<BalanceSinglePlayer> PlayerInfos;
        /// <summary>
        /// Local positions of each row slot, captured in Awake before ResetView; after sorting,
        /// rows are moved to these slots by their new index.
        /// </summary>
        Vector3[] m_playerInfoStartPos;
        public Button BtnContinue;
        public Text Tax;
        public Text BattleTitleText;
        public GameObject ContinueText;
        public FlagView vNextGame;
        public FlagView vReturn;
        public float LeastBalanceTimeLeast = 3;
        public GameObject mainUICanvas;
        public Components.WinBalance3D.WinEffectView winEffectView;
        
        private bool m_IsFinishBalance;
        
        private Action onFinish;

        /// <summary>
        /// The two button setups run before the show check, so they are also updated when the model
        /// hides the screen.
        /// </summary>
        protected override void UpdateModel(ZiPaiBalanceModel model, ref float timeTaken)
        {
            onFinish = model.onFinish;
            gameObject.SetActive(model.show);
            if (vNextGame != null)
            {
                vNextGame.Show(model.onNextGame != null)
                    .SetSingleListener(()=> {
                        vNextGame.Show(false);
                        model.onNextGame();
                    }).Show("");
            }
            if (vReturn != null)
            {
               vReturn.Show(model.onReturn != null)
                   .SetSingleListener(()=> {
                       model.onReturn();
                   }).Show("");
            }

            if (!model.show)
            {
                ResetView();
                return;
            } 
            mainUICanvas.SetActive(false);
            CameraManager.FindInstance.UICamera.enabled = false;
            didReceiveBalanceInfo(model.balanceInfo, 0);
            StartCoroutine(PureCoroutine.Delay(OnBtnContinueClick, 5.5f));
            StartCoroutine(SetBtnContinueEvent());
            // The flag is cleared here, so the first continue of this showing runs onFinish,
            // whether it comes from the timer or the button.
            m_IsFinishBalance = false;
        }

        void Awake()
        {
            m_playerInfoStartPos = new Vector3[PlayerInfos.Count];
            for (int i = 0; i < PlayerInfos.Count; i++)
            {
                m_playerInfoStartPos[i] = PlayerInfos[i].transform.localPosition;
            }

            ResetView();
        }
        
        void ResetPositionPlayerInfos()
        {
            // Sorts only from index 1 onward, so the first row keeps its slot. The others are
            // ordered by wonCardCount, highest first, and each row then moves to the slot position
            // of its new index.
            PlayerInfos.Sort(1, PlayerInfos.Count - 1, new CompareChraracter());
        
            for (int i = 0; i < PlayerInfos.Count; i++)
            {
                PlayerInfos[i].transform.localPosition = m_playerInfoStartPos[i];
            }
        }

        class CompareChraracter : IComparer<BalanceSinglePlayer>
        {
            public int Compare(BalanceSinglePlayer x, BalanceSinglePlayer y)
            {
                // Gives descending order: for x=3 and y=5 this returns 2, so x is placed after y.
                return y.wonCardCount - x.wonCardCount;
            }
        }

        public void didReceiveBalanceInfo(TBalanceInfo info, long receiveTimeTicks)
        {
            // The tax number is appended to the format string itself. With Tax 20 the format
            // becomes "{0}20", so the label is printed before 20.
            Tax.text = string.Format("{0}" + info.Tax, "牌局消耗：");

            var playerInfo = info.PlayerInfoList;
            if(playerInfo == null) return;
            var adding = PlayerInfos;
            // Rows are filled only when the row count equals the player count. Rows and players
            // are matched by index, and the same index selects the big-win effect.
            if (adding != null && adding.Count == playerInfo.Length)
            {
                for (int i = 0; i < adding.Count; i++)
                {
                    var character = playerInfo[i].Character;
                    adding[i].UpdatePlayerInfo(character, playerInfo[i].winCount, playerInfo[i].isBigWin);
                    if(playerInfo[i].isBigWin)
                    {
                        winEffectView.PlayNormalWinFX(i);
                    }
                }

                ResetPositionPlayerInfos();
            }
        }


        IEnumerator SetBtnContinueEvent()
        {
            yield return new WaitForSeconds(LeastBalanceTimeLeast);
            ContinueText.gameObject.SetActive(true);
            // Removing before adding keeps a single listener, even after the screen has been shown
            // several times.
            BtnContinue.onClick.RemoveListener (OnBtnContinueClick);
            BtnContinue.onClick.AddListener(OnBtnContinueClick);
            BtnContinue.interactable = true;
        }

        public void OnBtnContinueClick()
        {
            // Both the 5.5-second timer and the button call this; the flag lets only the first
            // call reach onFinish.
            if (!m_IsFinishBalance)
            {
                m_IsFinishBalance = true;
                if (onFinish != null)
                    onFinish();
            }
        }

        void ResetView()
        {
            // Cancels a pending auto-continue and button enabling left over from an earlier
            // showing.
            StopAllCoroutines();
            mainUICanvas.SetActive(true);
            CameraManager.FindInstance.UICamera.enabled = true;
            ContinueText.gameObject.SetActive(false);
            BtnContinue.interactable = false;
            vNextGame.Show(false);
            winEffectView.Clear();
            Tax.text = string.Empty;
            BattleTitleText.gameObject.SetActive(false);

            
            if (PlayerInfos != null)
            {
                for (int i = 0; i < PlayerInfos.Count; i++)
                {
                    PlayerInfos[i].ResetView();
                }
            }
        }
    }
}
