/*
 * Top-level username-suggests reply filled by JsonMapper; the answer sits under its error field.
 */
namespace Components.Register
{
    using System.Reflection;

    [Obfuscation(Exclude=true, ApplyToMembers=true, Feature="all")]
    public class VerifyUserNameJsonResult
    {
        public string id = "";
        public VerifyUserNameData error;
    }
}
