using System;
using Components.Card;
using Components.Game.View;
using UniRx;
using UnityEngine;

namespace PHZ
{
    /// <summary>
    /// The ZiPai game-over panel: the winner's cards laid down on the table, the skip-balance choice, then onDone,
    /// after which the room goes on to the balance (ZiPaiRoomController waits for both onDone and the balance message).
    /// </summary>
    public class ZiPaiGameOverView : Components.ModelingViewInTime<ZiPaiGameOverModel>
    {
        [SerializeField] private CardManager m_CardManager;
        [SerializeField] private NextGameView m_skipBalanceView;
        [SerializeField] private float m_DelayShowSec = 2;

        private ZiPaiGameOverModel m_model;

        private IDisposable m_delayFinishTask;

        /// <summary>
        /// Finish runs once by one of two paths: the skip button, which first cancels the timer, or the timer after
        /// m_DelayShowSec. A model without game data (a drawn game) only waits.
        /// </summary>
        protected override void UpdateModel(ZiPaiGameOverModel model, ref float timeTaken)
        {
            m_model = model;

            if (model.gameData != null && model.showCard != null)
            {
                var anim = model.showCard(m_CardManager);
                // The card moves in the order they happen: the last dealt card, the winning card, the hands.
                foreach (var cmds in new[] { anim.dealLastCard, anim.showWinCardFromOut, anim.showWinCardFromPoint,
                    anim.showWinCardFromHand, anim.showHandCard, anim.showBaseCard })
                {
                    if (cmds != null) timeTaken += m_CardManager.UpdateModel(cmds);
                }
            }

            m_skipBalanceView.UpdateModel(model.NextGameModel.WrapOnClick(_ =>
            {
                // Cancels the pending timer so Finish is not called a second time.
                m_delayFinishTask?.Dispose();
                Finish();
            }));

            m_delayFinishTask = Observable.Timer(TimeSpan.FromSeconds(m_DelayShowSec)).Subscribe(_ => Finish());
            timeTaken += m_DelayShowSec;
        }

        private void Finish()
        {
            m_skipBalanceView.Close();
            m_model.onDone?.Invoke();
        }
    }
}
