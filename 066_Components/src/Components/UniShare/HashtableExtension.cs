using System.Collections;

namespace Components.UniShare
{
    public static class HashtableExtension
    {
        /// <summary>
        /// The value under key as text; a missing key gives null.
        /// </summary>
        public static string GetString(this Hashtable data, string key) => data[key]?.ToString();
    }
}
