using Nornerio.CoreData.Pattern;

namespace Nornerio.Protocol.API.OAuth
{
    /// <summary>
    /// Whether a third-party identity has a game account, and which.
    /// </summary>
    public struct BindResult
    {
        [CommField("bound?")] public bool IsBound;
        [CommField("username")] public string AccountName;
        [CommField("message")] public string ErrorMessage;
    }
}
