using System;
using Common.GameModel;
using Components.Card;
using Components.PlayerInfo;
using GameBase;
using Nornerio.CoreData.StoredItem.Extends.Camera;

namespace SDH
{
    /// <summary>
    /// A rush to the next level: the effect at the seat's view index, with the level reached.
    /// effectOnly plays the effect without cards, money or camera.
    /// </summary>
    [Serializable, EventQueueMessage("", "game.sdh.view")]
    public class ChongGuanModel
    {
        public PlayerSeatModel seatModel;
        public int index;
        public int level;
        public bool effectOnly;
        public CardCmds cardActon;
        public MoneyChangeModel moneyChange;
        public CameraType cameraType;
    }
}
