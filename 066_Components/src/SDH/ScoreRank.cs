namespace SDH
{
    /// <summary>
    /// Score tiers as the server numbers them. Code compares them: below PlayerWin3 the dealer
    /// wins, from RiceBurger on the rank-up effect plays, from Master on the level counts too.
    /// </summary>
    public enum ScoreRank
    {
        Invalid = -1,
        DealerWin3,
        DealerWin2,
        DealerWin1,
        PlayerWin3,
        PlayerWin2,
        PlayerWin1,
        RiceBurger,
        Master
    }
}
