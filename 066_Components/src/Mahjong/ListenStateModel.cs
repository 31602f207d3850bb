/*
 * Event-queue message on the game.mj.view channel with one seat's listen flag and sound choice.
 */
using GameBase;

namespace Mahjong
{
    [EventQueueMessage("", "game", Channel = "game.mj.view")]
    public class ListenStateModel
    {
        public TSeatType seat;

        public bool isListen;
        public bool playSound;
    }
}
