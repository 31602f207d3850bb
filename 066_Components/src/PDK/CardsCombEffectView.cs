/*
 * Passes a card-combination effect request from the game event queue to EffectsMgr. The model
 * carries the combination, its cards, the seat, whether a bomb went off and a callback, all handed
 * over unchanged.
 */
using PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect.ActionPlayer;
using GameBase;
using UnityEngine;
using ChinesePokerAI;
using PokerGames.PDK.Room.Scripts.ModelView.OutCardEffect;
using ViewComponents.Runtime.Script.Ext;
using Components.GameAction;

namespace PDK
{
    public class CardsCombEffectView : Components.ModelingViewInTime<CardsCombEffectModel>
    {
        [SerializeField]
        private EffectsMgr m_effectsMgr;

        protected override void UpdateModel(CardsCombEffectModel model, ref float timeTaken)
        {
            m_effectsMgr.playCardsCombEffect(model.comb, model.cardNos, model.seat, model.isBombExploded, model.callback);
        }
    }

    [EventQueueMessage("", "game", Channel = "game.pdk")]
    public class CardsCombEffectModel
    {
        public TCardCombination comb;
        public TCardNo[] cardNos;
        public TSeatType seat;
        public bool isBombExploded;
        /// <summary>
        /// Handed straight to EffectsMgr; when or whether it runs is decided there, not in this
        /// view.
        /// </summary>
        public System.Action callback;
    }


}
