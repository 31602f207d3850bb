/*
 * Inner error object of the username-suggests reply: a code, a message and the availability data.
 */
namespace Components.Register
{
    using System.Reflection;

    [Obfuscation(Exclude=true, ApplyToMembers=true, Feature="all")]
    public class VerifyUserNameData
    {
        public int code;
        public VerifyUserSubData data;
        public string message = "";
    }
}
