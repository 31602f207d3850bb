namespace SDH
{
    /// <summary>
    /// Phases of one game in their order; code compares them (from Calculate on is the balance).
    /// </summary>
    public enum SDHGamePhase
    {
        NotStarted,
        Queueing,
        Joined,
        Started,
        DealCards,
        AskingScore,
        AskScoreEnd,
        ChooseHostBegin,
        ChooseHostEnd,
        PickBaseCardsBegin,
        PickBaseCardsEnd,
        Playing,
        DigBaseCards,
        GameOver,
        Calculate,
        ShowGameResult,
        ShowBalance
    }
}
