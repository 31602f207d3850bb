namespace PHZ
{
    //发的最后一张牌进手：没有字段，只标记这一步
    [GameBase.EventQueueMessageAttribute("", "game", Channel = "game.phz")]
    public struct TDealCardLastInHand
    {
    }
}
