using Nornerio.CoreData.Pattern.Extends;

namespace Nornerio.Protocol.ResponseProtocol
{
    /// <summary>
    /// The request reads its answer's body text itself.
    /// </summary>
    public interface IDynamicDataResponse<TData> : IResponseType<TData>
    {
        TData Parse(IParser parser, string response);
    }
}
