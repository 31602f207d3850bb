/*
 * Holds the answer's "result" and "message" fields, filled through CommField.
 */
using Nornerio.CoreData.Pattern;

namespace Nornerio.Protocol.API.OAuth
{
    public struct UnbindResult
    {
        [CommField("result")] public bool Result;
        [CommField("message")] public string ErrorMessage;
    }
}
