namespace Components.GameEntrance
{
    /// <summary>
    /// What continued the game queue; the name is passed to GameEntranceCtrler.ContinueQueue as its source.
    /// </summary>
    public enum GameEntranceQueueType
    {
        Auto,
        QuickNextGame,
        RechargeGuide,
        Click3DStart,
    }
}
