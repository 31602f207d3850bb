/*
 * Holds back a round's balance-finish callback until a game hyperlink is opened during the balance
 * screen or during play. A CanSkipBalanceSecondTopic either runs its callback at once, when a game
 * jump is already in progress, or stores it. A GameHyperlinkTopic runs and clears the stored
 * callback. Leaving the ShowBalance status drops it. Disposing the subscriptions also detaches the
 * app status handler.
 */
using System;
using System.Collections.Generic;
using Common;
using Components.DataCenter;
using Components.TopicModel;
using GameBase;
using Nornerio.Bamboo.PubSub;
using UniRx;
using UnityEngine;
using UI;
using Components.Topic.HyperlinkTopics;


namespace Components.HyperlinkOpeners
{
    public class GameHyperlinkAccelerator : ATopicApp
    {
        private Action _actionWhenGameHyperlinkOpened;
        protected override IEnumerable<IDisposable> SubscribeTopic(PubSub topics)
        {
            yield return topics.Subscribe<CanSkipBalanceSecondTopic>(OnCanSkipBalanceSecondTopic);
            yield return topics.Subscribe<GameHyperlinkTopic>(OnGameHyperlinkOpen);
            App.database.OnAppStatusChanged += OnGameStatusChanged;
            yield return Disposable.Create(() =>
            {
                App.database.OnAppStatusChanged -= OnGameStatusChanged;
            });
        }

        private void OnGameStatusChanged(GameStatus status)
        {
            if (status != GameStatus.ShowBalance)
            {
                _actionWhenGameHyperlinkOpened = null;
            }
        }

        private void OnGameHyperlinkOpen()
        {
            var gameStatus = App.database.CurrentGameStatus;
            // In any other status the stored callback is left untouched.
            if (gameStatus != GameStatus.ShowBalance && gameStatus != GameStatus.PlayingGame) return;
            _actionWhenGameHyperlinkOpened?.Invoke();
            _actionWhenGameHyperlinkOpened = null;
        }

        private void OnCanSkipBalanceSecondTopic(CanSkipBalanceSecondTopic topic)
        {
            if (App.GameHyperlinkOpener.IsJumping)
            {
                topic.OnBalanceFinish();
                return;
            }
            else
            {
                // Only the latest callback is kept; an earlier stored one is overwritten without
                // running.
                _actionWhenGameHyperlinkOpened = topic.OnBalanceFinish;
            }
        }
    }
}
