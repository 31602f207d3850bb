/*
 * Passes the seat from each model on the "game.bt" channel to EffectsMgr, which plays the
 * HandOfBigTwo effect at that seat.
 */
using UnityEngine;
using Components.UI;
using UnityEngine.PlayerLoop;
using Components;
using GameBase;

namespace PokerGames.BT.Script
{
    public class HandOfBigTwoEffectView : ModelingViewInTime<HandOfBigTwoEffectView.Model>
    {
        [SerializeField]
        private EffectsMgr m_EffectsMgr;
        
        [EventQueueMessage("", "game", Channel = "game.bt")]
        public class Model
        {
            public TSeatType stHandOfBigTwoPlayer;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // Starts the effect without waiting for it to finish and leaves timeTaken unchanged.
            m_EffectsMgr.PlayHandOfBigTwoEffect(model.stHandOfBigTwoPlayer);
        }
    }
}
