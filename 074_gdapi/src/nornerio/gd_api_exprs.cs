/*
 * Runs the top-level forms of nornerio.gd-api: the namespace setup, then one var definition per
 * class, all through the shared helper GdApiDefs. Def binds a var's root and sets its arglists,
 * doc and file metadata in one step. Args turns parameter names into the symbol vector used for an
 * arglist. The setup class is the ns form, so it belongs ahead of the definitions.
 */
using clojure.lang;

namespace nornerio
{
    /// <summary>
    /// The ns form of nornerio.gd-api (first required by the integrated client): enters the
    /// namespace, requires its dependencies and records it as loaded.
    /// </summary>
    public static class integrated_client_expr_33
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.gd-api"));
            ((IFn)new RequireNamespaces()).invoke();
            // The loaded-libs update needs a ref transaction, which runInTransaction supplies and
            // retries on conflict.
            LockingTransaction.runInTransaction(new TransactionOps());
        }
    }

    static class GdApiDefs
    {
        /// <summary>
        /// setMeta replaces the var's whole metadata with these three keys. arglists becomes a list
        /// of the given vectors, so a var with two arities would pass two Args vectors.
        /// </summary>
        internal static void Def(string name, object fn, string doc, params object[] arglists)
        {
            Var v = RT.var("nornerio.gd-api", name);
            v.bindRoot(fn);
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(arglists), Keyword.intern(null, "doc"), doc, Keyword.intern(null, "file"), "nornerio/gd_api.cljc"));
        }
        internal static IPersistentVector Args(params string[] names)
        {
            object[] syms = new object[names.Length];
            // Symbols are interned with no namespace, so Args("m", "f") gives the vector [m f].
            for (int i = 0; i < names.Length; i++) syms[i] = Symbol.intern(null, names[i]);
            return RT.vector(syms);
        }
    }

    public static class gd_api_expr_2
    {
        /// <summary>
        /// Doc strings are stored as written, in Chinese; this one says f is applied to every value
        /// of a map.
        /// </summary>
        public static void eval() { GdApiDefs.Def("update-vals", new SourceSpanCopier(), "对map的每个值应用f", GdApiDefs.Args("m", "f")); }
    }
    public static class gd_api_expr_3
    {
        public static void eval() { GdApiDefs.Def("map-combi-type->keyword", new CombiTypeGetter(), "map形式的牌型转换成关键字形式", GdApiDefs.Args("combi-type")); }
    }
    public static class gd_api_expr_4
    {
        public static void eval() { GdApiDefs.Def("keyword-combi-type->map", new CombiStatsMerge(), "关键字形式的牌型转换成map形式", GdApiDefs.Args("combi-type")); }
    }
    public static class gd_api_expr_5
    {
        public static void eval() { GdApiDefs.Def("update-combi-type", new CombiTypeUpdater(), "转换move的牌型", GdApiDefs.Args("move", "f")); }
    }
    public static class gd_api_expr_6
    {
        public static void eval() { GdApiDefs.Def("batch-update-combi-type", new MapCombiTypeUpdate(), "转换一组move的牌型", GdApiDefs.Args("moves", "f")); }
    }
    public static class gd_api_expr_7
    {
        public static void eval() { GdApiDefs.Def("batch-insert-rocket-or-base-score-info", new SourceSpanMapper(), "给一组move标记是否火箭、是否加底分", GdApiDefs.Args("moves", "rules")); }
    }
    public static class gd_api_expr_8
    {
        // (defrecord GdGame [state properties] game/Game ...)
        public static void eval()
        {
            GdApiDefs.Def("->GdGame", new GdGameFactory(), "Positional factory function for class nornerio.gd_api.GdGame.", GdApiDefs.Args("state", "properties"));
            GdApiDefs.Def("map->GdGame", new GdGameFromMapFunction(), "Factory function for class nornerio.gd_api.GdGame, taking a map of keywords to field values.", GdApiDefs.Args("m"));
        }
    }
}
