/*
 * Plain record of one user activity: user name, hyperlink location, activity type and message.
 */
using Nornerio.CoreData.Hyperlink;

namespace Components.User
{
    public class UserActivity
    {
        public string UserName;
        public IHyperlink Location;
        public UserActivityType Type;
        public string Message;
    }
}
