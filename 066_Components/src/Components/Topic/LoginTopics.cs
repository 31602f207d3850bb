/*
 * Login-specific subclasses of the auth topics. The failure one adds nothing. The success one only
 * changes the ToString prefix and inherits all the login flags unchanged.
 */
namespace Components.Topic
{
    public class LoginFailureTopic : AuthFailureTopic
    {
    }

    public class LoginSuccessTopic : AuthSuccessTopic
    {
        public LoginSuccessTopic(string oldUsername, string newUsername) : base(oldUsername, newUsername)
        {
        }

        public override string ToString()
        {
            return $"LoginSuccessTopic-{OldUsername}-{NewUsername}";
        }
    }
}
