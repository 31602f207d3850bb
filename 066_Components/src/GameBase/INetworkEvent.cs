namespace GameBase
{
    /// <summary>
    /// Marks a source of network traffic events.
    /// </summary>
    public interface INetworkEvent
    {
    }
}
