namespace Clojure.Symbols
{
    public static class StringSymbols
    {
        /// <summary>
        /// ":ns/name" (or ":name") as a keyword; the leading colon is optional.
        /// </summary>
        public static clojure.lang.Keyword AsKeyword(this string s)
        {
            var name = s.TrimStart(':');
            var slash = name.IndexOf('/');
            return slash > 0
                ? clojure.lang.Keyword.intern(name.Substring(0, slash), name.Substring(slash + 1))
                : clojure.lang.Keyword.intern(null, name);
        }
    }
}
