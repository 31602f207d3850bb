namespace Nornerio.Protocol.ResponseProtocol
{
    /// <summary>
    /// A request whose answer is read as TData.
    /// </summary>
    public interface IResponseType<TData>
    {
    }
}
