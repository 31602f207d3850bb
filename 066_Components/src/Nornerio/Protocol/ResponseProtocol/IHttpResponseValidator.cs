using System;
using Nornerio.Protocol.HTTP;

namespace Nornerio.Protocol.ResponseProtocol
{
    /// <summary>
    /// Null when the response is good, else the exception to throw.
    /// </summary>
    public interface IHttpResponseValidator
    {
        Exception Validate(IHttpResponse response);
    }
}
