/*
 * Lets the player page through the cards each seat played in earlier rounds. The model supplies
 * two callbacks: one for the latest round index and one for a round's histories. Two fields track
 * the view. currentViewHistoryRound equal to maxViewHistoryRound + 1 means no past round is shown
 * and the card pools are empty. The previous, next and quit actions each wait one frame in a
 * coroutine, change the round, and call RefreshView, which sets button visibility and fills the
 * pools. On PC, scrolling up steps back, and scrolling down steps forward or quits.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using ChinesePokerAI;
using Common.GameModel.View;
using Components;
using Components.Card;
using Components.WorldInput;
using Components.UserInput.WorldDetector;
using Nornerio.Bamboo;
using GameBase;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Components.Attributes;
using PokerGames.SDH.Room.View;

namespace SDH.View
{
    public class CardHistoryView : ModelingViewInTime<CardHistoryView.Model>
    {
        [System.Serializable]
        public class PlayerHistory
        {
            public TCardNo[] cards;
        }

        [Serializable]
        [GameBase.EventQueueMessage("", "game.sdh.view")]
        public class Model
        {
            public bool isShow;
            public bool isClearHistoryCard;
            public Func<int, PlayerHistory[]> GetRoundHistory;
            public Func<int> GetLastestHistoryRound;
        }

        [SerializeField]
        private SmallCardPool[] cardPools;
        [SerializeField]
        private Button preRoundBtn;

        [SerializeField]
        private Button preRoundDisableBtn;

        [SerializeField]
        private Button nextRoundBtn;

        [SerializeField]
        private Button cancelBtn;
        [SerializeField]
        private MouseScrollListener mouseScrollListener;
        [AllowNone]
        [SerializeField]
        private AngleIndexMapper indexMapper;

        private Func<int, PlayerHistory[]> GetRoundHistory;
        private Func<int> GetLastestHistoryRound;

        private int currentViewHistoryRound;  //查看历史记牌的轮数
        private int maxViewHistoryRound;  //查看历史记牌的轮数的最大值

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // A clear request only acts when the cancel button is visible, meaning a past round is
            // on screen. In that case it runs the delayed quit, and the method returns without
            // looking at isShow.
            if (model.isClearHistoryCard == true)
            {
                if (cancelBtn.gameObject.activeSelf == true)
                    QuitViewHistory();
                return;
            }

            // Showing again replaces the callbacks and resets to the no-history state, so any
            // round being viewed is dropped.
            if (model.isShow)
            {
                gameObject.SetActive(true);
                GetRoundHistory = model.GetRoundHistory;
                GetLastestHistoryRound = model.GetLastestHistoryRound;

                {
                    InitViewState();
                }
                RefreshView();
            }
            else
            {
                gameObject.SetActive(false);
                // Hiding also empties every pool and hides the cancel button.
                ClearHistoryCard();
            }
        }

        //在未查看历史记录之前，初始化view的状态
        private void InitViewState()
        {
            maxViewHistoryRound = GetLastestHistoryRound();
            // For example, with a latest round of 4, current becomes 5. RefreshView then clears
            // the pools, and the first step back shows round 4.
            currentViewHistoryRound = maxViewHistoryRound + 1;
        }

        private void ClearHistoryCard()
        {
            cancelBtn.gameObject.SetActive(false);

            foreach (var cardPool in cardPools)
            {
                cardPool.Clear();
            }
        }

        private void UpdateOutCardHistory(PlayerHistory[] histories)
        {
            // A history that IsNullOrEmpty flags clears the pools and hides cancel instead of
            // showing an empty round.
            if (histories.IsNullOrEmpty())
            {
                ClearHistoryCard();
                return;
            }

            cancelBtn.gameObject.SetActive(true);

            
            for (var uiIndex = 0; uiIndex < histories.Length; uiIndex ++)
            {
                // indexMapper may be absent. When present, it maps each history's position to a
                // pool index, and an index with no pool is skipped.
                var viewIdx = indexMapper != null ? indexMapper[uiIndex] : uiIndex;
                if (viewIdx < cardPools.Length)
                {
                    cardPools[viewIdx].SetCards(histories[uiIndex].cards, false);
                }
            }
        }

        private bool isPreRoundHistoryActive()
        {
            // Round 0 is the earliest, so there is nothing before it.
            if (currentViewHistoryRound == 0)
            {
                return false;
            }
            return true;
        }

        private bool isNextRoundHistoryActive()
        {
            // At the latest round the next button disappears. Scrolling down then quits through
            // the cancel button instead.
            if (currentViewHistoryRound >= maxViewHistoryRound)
            {
                return false;
            }
            return true;
        }

        //为了统一，让QuitViewHistory(退出历史记牌的显示)也调用该方法，并用特殊处理
        private void RefreshView()
        {
            preRoundBtn.gameObject.SetActive(isPreRoundHistoryActive());
            // The disabled variant takes the previous button's place only at round 0.
            preRoundDisableBtn.gameObject.SetActive(!isPreRoundHistoryActive());
            nextRoundBtn.gameObject.SetActive(isNextRoundHistoryActive());

            // Past the latest round this is the no-history state: buttons are updated, the pools
            // are cleared and GetRoundHistory is not called.
            if (currentViewHistoryRound > maxViewHistoryRound)
            {
                ClearHistoryCard();
                return;
            }

            var roundHistory = GetRoundHistory(currentViewHistoryRound);
            UpdateOutCardHistory(roundHistory);

        }

        /// <summary>
        /// 当该view被销毁时，暂停所有协程
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            StopAllCoroutines();
        }


        IEnumerator m_ViewPreCor;
        //查看之前某轮的历史记牌
        public void ViewPreRoundHistory()
        {
            // Stopping a still-pending coroutine means several clicks within one frame produce one
            // step, not several.
            if (m_ViewPreCor != null) StopCoroutine(m_ViewPreCor);
            m_ViewPreCor = DelayViewPreRoundHistory();
            StartCoroutine(m_ViewPreCor);
        }

        private IEnumerator DelayViewPreRoundHistory()
        {
            yield return null;

            {
                // From the no-history state the latest round is read again first, so stepping back
                // starts at rounds played since the view opened. For example, max 2 becomes 3,
                // current becomes 4, and the decrement shows round 3.
                if (currentViewHistoryRound > maxViewHistoryRound)
                {
                    maxViewHistoryRound = GetLastestHistoryRound();
                    currentViewHistoryRound = maxViewHistoryRound + 1;
                }
            }

            currentViewHistoryRound--;
            
            RefreshView();

            GAImportRoom.CheckOutCardHistory(true);
        }

         IEnumerator m_ViewNextCor;
        //查看之后某轮的历史记牌
        public void ViewNextRoundHistory()
        {
            if (m_ViewNextCor != null) StopCoroutine(m_ViewNextCor);
            m_ViewNextCor = DelayViewNextRoundHistory();
            StartCoroutine(m_ViewNextCor);
        }

        private IEnumerator DelayViewNextRoundHistory()
        {
            yield return null;
            // There is no upper bound check here. The next button and the scroll handler only
            // allow this below the latest round.
            currentViewHistoryRound++;
            RefreshView();
            
            GAImportRoom.CheckOutCardHistory(false);
        }

        IEnumerator m_ViewQuitCor;
        //查看完历史出牌记录后退出
        public void QuitViewHistory()
        {
            if (m_ViewQuitCor != null)
                StopCoroutine(m_ViewQuitCor);

            m_ViewQuitCor = DelayQuitViewHistory();
            StartCoroutine(m_ViewQuitCor);
        }

        private IEnumerator DelayQuitViewHistory()
        {
            yield return null;
            // Quitting reads the latest round again and moves one past it, so RefreshView clears
            // the pools.
            maxViewHistoryRound = GetLastestHistoryRound();
            currentViewHistoryRound = maxViewHistoryRound + 1;
            RefreshView();
        }

        private void Start()
        {
            if (FeatureConfig.IsPC)
            {
                // Scrolling is wired only on PC builds.
                mouseScrollListener.OnScroll = (isUp) =>
                {
                    // Scrolling is ignored while the pointer is over any UI object other than the
                    // four history buttons.
                    if (!IsMouseScrollInputValid())
                    {
                        return;
                    }
                    if (isUp)
                    {
                        if (preRoundBtn.isActiveAndEnabled)
                        {
                            ViewPreRoundHistory();
                        }
                    }
                    else
                    {
                        // Scrolling down prefers the next round, and falls back to quitting once
                        // the latest round is reached and cancel is visible.
                        if (nextRoundBtn.isActiveAndEnabled)
                        {
                            ViewNextRoundHistory();
                        }
                        else if (cancelBtn.isActiveAndEnabled)
                        {
                            QuitViewHistory();
                        }
                    }
                };
            }
        }

        private bool IsMouseScrollInputValid()
        {
            var hoveredObjects = WorldInputDetector.GetUIObjectsOverWithPointer(Input.mousePosition);
            // When no UI object is under the pointer, Any is false, so the scroll counts as valid.
            return !hoveredObjects.Any(x => x != cancelBtn.gameObject 
                                            && x != preRoundDisableBtn.gameObject 
                                            && x != preRoundBtn.gameObject 
                                            && x != nextRoundBtn.gameObject);
        }
    }
}
