namespace Nornerio.Protocol.ResponseProtocol
{
    /// <summary>
    /// The answer's body is TData itself, read by the parser of the accept type.
    /// </summary>
    public interface ITypedDataResponse<TData> : IResponseType<TData>
    {
    }
}
