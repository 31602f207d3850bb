/*
 * Message on the game.common.view channel asking for seat portraits to be shown or hidden, with
 * one Act per seat. Each Act pairs a seat with an animation mix, text, a callback and a play time
 * given either as a value or as a task; effectMode defaults to PortraitEffectMode.trashTalk.
 */
using Components.Avatar;
using GameBase;
using System;
using System.Threading.Tasks;
using Components;
namespace Common.GameModel
{
    [Serializable]
    [EventQueueMessage("", "game.common.view")]
    public class PortraitsModel
    {
        public PortraitEffectMode effectMode = PortraitEffectMode.trashTalk;
        public PortraitsModel(bool isShow, params Act[] acts)
        {
            this.acts = acts;
            this.isShow = isShow;
        }

        [Serializable]
        public struct Act
        {
            public TSeatType seat;
            public float? playTime;
            public Task<float> playTimeTask;
            public Action onPlay;
            public AvatarAnimMix animMix;
            public string text;
        }

        public Act[] acts;
        public bool isShow;
        public bool isHistory;
    }
}
