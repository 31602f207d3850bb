/*
 * Holds the previously and newly authenticated usernames, and works out the login flags by
 * comparing them with ordinal string equality. Old "a" and new "b" give user-first-login and
 * user-changed true. An old value that is null or empty with new "b" gives app-first-login true
 * but user-changed false. Equal names give all three false.
 */
namespace Components.Topic
{
    public class AuthSuccessTopic
    {
        public readonly string OldUsername;
        public readonly string NewUsername;

        public AuthSuccessTopic(string oldUsername, string newUsername)
        {
            OldUsername = oldUsername;
            NewUsername = newUsername;
        }

        public override string ToString()
        {
            return $"AuthSuccessTopic-{OldUsername}-{NewUsername}";
        }

        /// <summary>
        /// 是否本次登陆之前，没有该用户登录过
        /// </summary>
        public bool IsUserFirstLogin => OldUsername != NewUsername;

        /// <summary>
        /// 应用是否首次登陆
        /// </summary>
        public bool IsAppFirstLogin => string.IsNullOrEmpty(OldUsername);

        /// <summary>
        /// 是否切换了登陆用户，不含第一次登陆
        /// </summary>
        public bool IsUserChanged => !IsAppFirstLogin && IsUserFirstLogin;
    }
}
