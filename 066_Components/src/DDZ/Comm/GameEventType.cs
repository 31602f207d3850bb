namespace DDZ.Comm
{
    /// <summary>
    /// Event commands for EventQueueMessage; Default is the empty command the other games pass.
    /// </summary>
    public static class GameEventType
    {
        public const string Default = "";
    }
}
