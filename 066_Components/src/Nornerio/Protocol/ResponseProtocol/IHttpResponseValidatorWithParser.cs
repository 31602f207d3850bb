using System;
using Nornerio.CoreData.Pattern.Extends;
using Nornerio.Protocol.HTTP;

namespace Nornerio.Protocol.ResponseProtocol
{
    /// <summary>
    /// Null when the response is good, else the exception to throw; the parser reads an error body.
    /// </summary>
    public interface IHttpResponseValidatorWithParser
    {
        Exception Validate(IHttpResponse response, IParser parser);
    }
}
