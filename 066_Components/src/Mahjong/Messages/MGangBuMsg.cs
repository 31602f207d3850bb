/*
 * Property contracts for gang/bu game messages and requests; both carry a seat index and a
 * GangInfo.
 */
using GameBase;

namespace Mahjong.Messages
{
    public interface IGangBuGameMessage
    {
        int seatIndex { set; get; }
        GangInfo info { set; get; }
    }

    public interface IGangBuGameRequest
    {
        string roomName { set; get; }
        int seatIndex { set; get; }
        int actionKey { set; get; }
        GangInfo info { set; get; }
    }
}
