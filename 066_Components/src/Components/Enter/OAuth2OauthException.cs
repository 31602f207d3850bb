/*
 * AuthException subtype thrown when the default OAuth2 code request fails.
 */
namespace Components.Enter
{
    public class OAuth2OauthException : AuthException
    {
        public OAuth2OauthException(Type type, string message) : base(type, message)
        {
        }
    }
}
