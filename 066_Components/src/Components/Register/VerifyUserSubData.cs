/*
 * Availability flag and suggested-name list inside the username-suggests reply.
 */
namespace Components.Register
{
    using System.Reflection;

    [Obfuscation(Exclude=true, ApplyToMembers=true, Feature="all")]
    public class VerifyUserSubData
    {
        public bool available;
        public string[] list;
    }
}
