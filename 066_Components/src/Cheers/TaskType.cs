namespace Cheers
{
    /// <summary>
    /// How a task is waited on from a coroutine.
    /// </summary>
    public enum TaskType
    {
        /// <summary>
        /// Polled once a frame until it completes; a fault is rethrown in the coroutine.
        /// </summary>
        NewBeeTask,
    }
}
