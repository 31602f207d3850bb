namespace Clientflow
{
    /// <summary>
    /// Reports a fault in the client's flow that is not an exception, such as an event that ran too long.
    /// </summary>
    public static class Error
    {
        public static void Report(string message)
        {
            DebugWrapper.LogError(message);
        }
    }
}
