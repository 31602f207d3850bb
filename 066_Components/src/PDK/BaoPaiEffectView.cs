/*
 * Handles a queued bao-pai event: the serialized EffectsMgr plays the seat's visual effect, then
 * the PDK audio singleton plays a sound chosen by seat, sex and region, followed by a general cue.
 */
using GameBase;
using Nornerio.Bamboo;
using UnityEngine;

namespace PDK
{
    public class BaoPaiEffectView : Components.ModelingViewInTime<BaoPaiEffectView.Model>
    {
        [EventQueueMessage("EventViewModel/Action", "game", Channel = "game.pdk")]
        public class Model
        {
            public TSeatType stBaoPaiPlayer;
            public TSex sex;
            public string regionId;
        }

        [SerializeField] private EffectsMgr m_EffectsMgr;

        /// <summary>
        /// Leaves timeTaken as it was passed in, unlike the views here that add their effect
        /// duration to it.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            m_EffectsMgr.playBaoPaiEffect(model.stBaoPaiPlayer);
            PDKAudioSourceMgr.instance().playBaoPaiSound(model.stBaoPaiPlayer, model.sex, model.regionId);
            PDKAudioSourceMgr.instance().playBaoPai();
        }
    }
}
