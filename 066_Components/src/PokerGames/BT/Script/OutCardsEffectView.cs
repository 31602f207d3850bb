using UnityEngine;
using Components.UI;
using UnityEngine.PlayerLoop;
using Components;
using GameBase;

namespace PokerGames.BT.Script
{
    public class OutCardsEffectView : ModelingViewInTime<OutCardsEffectView.Model>
    {
        [SerializeField]
        private EffectsMgr m_EffectsMgr;
        
        [EventQueueMessage("", "game", Channel = "game.bt")]
        public class Model
        {
            public TSeatType stOutCardsPlayer;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            // Always plays the first prefab in the effect manager's list.
            m_EffectsMgr.PlayOutCardsEffect(model.stOutCardsPlayer, 0);
        }
    }
}
