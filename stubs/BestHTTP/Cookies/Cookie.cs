// Stand-in for Best HTTP's BestHTTP.Cookies: a name/value cookie and the shared cookie store.
using System.Net;

namespace BestHTTP.Cookies
{
    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public Cookie(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public static class CookieJar
    {
        internal static readonly CookieContainer Container = new CookieContainer();
    }
}
