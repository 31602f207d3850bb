using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Authorization;

namespace Components.Enter
{
    public struct BindInfo
    {
        /// <summary>
        /// Holds the bind request together with its result.
        /// </summary>
        public IBindRequest BindRequest;
        
        public BindResult BindResult;
    }
}
