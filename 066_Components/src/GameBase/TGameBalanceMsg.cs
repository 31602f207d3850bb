namespace GameBase
{
    // HallCommMod 产生的 Message: 本局进入结算
    [EventQueueMessage("", "game", Channel = "game.base")]
    public struct TGameBalanceMsg
    {
    }
}
