/*
 * Carries a success flag and a user name, both public and mutable.
 */
namespace Components.Topic
{
    public class TwoFactorAuthTopic
    {
        public bool IsSuccess;
        public string UserName;
    }
}
