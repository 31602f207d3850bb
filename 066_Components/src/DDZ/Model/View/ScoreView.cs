/*
 * Drives the score-calling UI: the per-seat score text, voice and bubble for newly changed calls,
 * the four call buttons, and their show and hide animation. UpdateModel compares each model with a
 * clone of the previous one, so only seats whose value changed are announced. It drops that clone
 * when the state is Over, so the next round announces every call again. Button clicks are
 * forwarded to the cached model's onAskScoreClick, so they do nothing while no model is cached.
 */
using System;
using Components.UIAnimation;
using DDZ.View;
using DG.Tweening;
using JetBrains.Annotations;
using PokerGames.DDZ.Room;
using UnityEngine;
using UnityEngine.Events;

namespace DDZ.Model.View
{
    public class ScoreView : Components.ModelingViewInTime<AskScoreModel>
    {
        [SerializeField] private int destorySeconds = 2;
        [SerializeField] private UIAnimationInOutPlaylist showHideAnim;
        [SerializeField] private AskScoreButton[] buttons;
        [SerializeField] private AudioSource[] audios;
        [SerializeField] private Components.UI.AskScoreValueHub scoreValueHub;
        private AskScoreModel cacheModel;
        private Tween uiAnim;

        protected override void UpdateModel([NotNull] AskScoreModel model, ref float timeTaken)
        {
            // Exactly four buttons are required, and each button's index is its score: 0 for not
            // calling and 1 to 3 for the scores. The check throws before anything else changes.
            if (buttons.Length != 4)
            {
                throw new ApplicationException("对象不完整");
            }
            
            timeTaken = UpdateText(model);
            UpdateButtons(model);
            if (model.AskScoreState == AskScoreState.Over)
                cacheModel = null;
            else
                cacheModel = model.Clone();
        }

        /// <summary>
        /// The score is forwarded first, and then the audio clip at the same index plays, so audios
        /// needs entries for 0 to 3.
        /// </summary>
        private void askScore(int score)
        {
            if (cacheModel != null && cacheModel.onAskScoreClick != null)
            {
                cacheModel.onAskScoreClick(score);
                audios[score]?.Play();
            }
        }

        private float UpdateText(AskScoreModel Model)
        {
            if (Model.askScores == null)
            {
                throw new ArgumentException("askScores不能为空");
            }

            for (int i = 0; i < Model.askScores.Length; i++)
            {
                var score = Model.askScores[i];
                // With no cache, every entry is checked. Otherwise only entries differing from the
                // cached value are announced, so the cached askScores must be at least as long as
                // the new one.
                if (cacheModel == null || score != cacheModel.askScores[i])
                {
                    switch (score)
                    {
                        // -1 means the seat has not called yet, so nothing is shown or played.
                        case -1:
                            break;
                        case 0:
                            DDZAudioSourceMgr.Instance.playJiaoFen((GameBase.TSeatType) i, score);
                            Model.onUpdateBubble(i, "不叫");
                            ShowText("不叫",i);
                            break;
                        case 1:
                            DDZAudioSourceMgr.Instance.playJiaoFen((GameBase.TSeatType) i, score);
                            Model.onUpdateBubble(i, "1分");
                            ShowText("1分",i);
                            break;
                        case 2:
                            DDZAudioSourceMgr.Instance.playJiaoFen((GameBase.TSeatType) i, score);
                            Model.onUpdateBubble(i, "2分");
                            ShowText("2分",i);
                            break;
                        case 3:
                            DDZAudioSourceMgr.Instance.playJiaoFen((GameBase.TSeatType) i, score);
                            Model.onUpdateBubble(i, "3分");
                            ShowText("3分",i);
                            break;
                    }
                }
            }
            
            // Over hides all texts after destorySeconds and returns that delay as the time taken.
            // For example, the default of 2 makes the view report 2 seconds.
            if (Model.AskScoreState == AskScoreState.Over)
            {
               HideAllTexts(this.destorySeconds);
               return this.destorySeconds;
            }
            return 0;
        }

        private void UpdateButtons(AskScoreModel Model)
        {
            bool isShow = Model.AskScoreState == AskScoreState.NotSelected;
            
            // 手动控制了动画，动画仍在播放时强行结束
            if (uiAnim != null && uiAnim.IsPlaying())
            {
                uiAnim.Kill();
                showHideAnim.state = UIAnimationInOutPlaylist.State.Unset;
            }

            // 动画
            if (isShow)
            {
                uiAnim = showHideAnim.PlayIn().tween;
            }
            else
            {
                uiAnim = showHideAnim.PlayOut().tween;
            }

            if (isShow)
            {
                // Buttons 1 to 3 are enabled only at or above minScore, so minScore 2 enables
                // buttons 2 and 3 and disables button 1. Button 0 follows canNotAskScore instead.
                for (int i = 1; i < buttons.Length; i++)
                {
                    buttons[i].Interactable = i >= Model.minScore;
                }
                buttons[0].Interactable = Model.canNotAskScore;

                for (int i = 0; i < buttons.Length; i++)
                {
                    buttons[i].SetOnClickHandle(askScore);
                }
            }
        }

        private void ShowText(string textStr,int seatIndex)
        {
            if (scoreValueHub != null)
            {
                scoreValueHub.ShowScore(false, seatIndex, textStr, destorySeconds);
            }
        }

        private void HideAllTexts(float time = 0f)
        {
            if (scoreValueHub != null)
            {
                scoreValueHub.HideAll(true, time);
            }
        }
    }
}
