namespace WELBENO.View.Balance
{
    /// <summary>
    /// How a game ended, for the balance's extra detail.
    /// </summary>
    public enum GameOverType
    {
        NormalWin,
        ShuangGuanWin,
        Tie
    }
}
