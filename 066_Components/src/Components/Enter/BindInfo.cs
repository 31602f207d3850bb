/*
 * Pairs a bind request with its bind result.
 */
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Authorization;
using Nornerio.Protocol.API.OAuth;

namespace Components.Enter
{
    public struct BindInfo
    {
        public IBindRequest BindRequest;
        
        public BindResult BindResult;
    }
}
