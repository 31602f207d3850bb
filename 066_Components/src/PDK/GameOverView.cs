/*
 * Runs the game-over stage: the next-game button model goes to NextGameView, and the stage
 * finishes on whichever comes first, a click on that button or a timer of m_DelayShowSec. Finish
 * clears the win and dishi effects, closes the skip view, and tells the model's OnFinish whether
 * the player skipped ahead and whether the next game is queued.
 */
using System;
using Components.Game;
using Components.Game.View;
using GameBase;
using Nornerio.Bamboo;
using UniRx;
using UnityEngine;

namespace PDK
{
    public class GameOverView : Components.ModelingViewInTime<GameOverModel>
    {
        [SerializeField] private EffectsMgr m_EffectMgr;
        [SerializeField] private NextGameView m_skipBalanceView;
        [SerializeField] private float m_DelayShowSec;

        private GameOverModel m_model;

        private IDisposable m_delayFinishTask;

        protected override void UpdateModel(GameOverModel model, ref float timeTaken)
        {
            m_model = model;

            m_skipBalanceView.UpdateModel(model.NextGameModel.WrapOnClick(queueNext =>
            {
                // Disposing the timer stops it from calling Finish a second time after a click.
                m_delayFinishTask?.Dispose ();
                Finish (true,queueNext);
            }));


            m_delayFinishTask = Observable.Timer(TimeSpan.FromSeconds(m_DelayShowSec)).Subscribe(_ => Finish(false, false));
            // The delay is reported as this view's time, even if a click finishes it earlier.
            timeTaken += m_DelayShowSec;
        }

        private void Finish(bool skipToNextGame, bool queueNext)
        {
            m_EffectMgr.clearWinEffect();
            m_EffectMgr.clearDishiEffect();
            m_skipBalanceView.Close();
            m_model.OnFinish?.Invoke(skipToNextGame, queueNext);
        }
    }

    [EventQueueMessage("", "game", Channel = "game.pdk")]
    public class GameOverModel
    {
        public NextGameModel NextGameModel;

        public Action<bool,bool> OnFinish;
    }
}
