/*
 * Nine user activity kinds, including server entry and exit, online states, Roast and Bless.
 */
namespace Components.User
{
    public enum UserActivityType
    {
        EnterServer,
        LeaveServer,
        BigWin,
        ReplayReceived,
        Online,
        OnlineInRoom,
        OnlineInLobby,
        Roast,
        Bless
    }
}
