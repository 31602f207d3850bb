using clojure.lang;

namespace norsavel.big_two
{
    /// <summary>
    /// (defn datafy [x]): clojure.datafy/datafy, the value as data with ::obj and ::class in its
    /// metadata.
    /// </summary>
    public static class utils_expr_0
    {
        public static void eval()
        {
            Var v = RT.var("norsavel.big-two.utils", "datafy");
            v.bindRoot(new DatafyObject());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[] {RT.vector(Symbol.intern(null, "x"))})));
        }
    }
}
