namespace Zalnotia
{
    /// <summary>
    /// The Edn factories as extension methods on the values they wrap.
    /// </summary>
    public static class EdnExtensions
    {
        /// <summary>
        /// "user".Kw("name") gives :user/name.
        /// </summary>
        public static Edn Kw(this string ns, string name) => Edn.Kw(ns, name);

        public static Edn NewEString(this string item) => Edn.NewEString(item);

        public static Edn NewEInteger(this long item) => Edn.NewEInteger(item);

        public static Edn NewEInteger(this int item) => Edn.NewEInteger(item);

        public static Edn SetOf(this Edn[] items) => Edn.SetOf(items);
    }
}
