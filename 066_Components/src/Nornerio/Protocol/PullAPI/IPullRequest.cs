using System;
using Nornerio.Protocol.HTTP;
using Zalnotia;

namespace Nornerio.Protocol.PullAPI
{
    /// <summary>
    /// A pull: an EDN body posted to a data endpoint, answered with the pulled keys.
    /// </summary>
    public interface IPullRequest
    {
        Uri Uri { get; }
        /// <summary>
        /// The EDN body: the op's arguments with :op/name and :op/pull.
        /// </summary>
        Edn Body { get; }
        string Token { get; }
        AcceptType AcceptType { get; }
    }
}
