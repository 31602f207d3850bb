/*
 * Exposes a user's property info and latest activity as read-only properties; only NewMessageCount
 * can be set.
 */
using Nornerio.CoreData.User;

namespace Components.User
{
    public interface IUserInfoAdapter
    {
        UserPropInfo PropInfo { get; }
        UserActivity LatestActivity { get; }
        long NewMessageCount { get; set; }
    }
}
