/*
 * Binds function objects to vars of the nornerio.integrated-client.utils namespace, one static
 * eval per var. Each eval gives UtilsMeta.Def a new fn instance and a metadata map with :arglists
 * and :doc. Def interns the var, sets its root and then its metadata, and UtilsMeta.Args builds
 * the single-arity arglists those maps carry.
 */
using System;
using clojure.lang;
namespace nornerio.integrated_client {
static class UtilsMeta
{
    internal static void Def(string name, object root, IPersistentMap meta)
    {
        // RT.var finds or creates the var, leaving it unbound until bindRoot, so these evals may
        // run in any order.
        Var v = RT.var("nornerio.integrated-client.utils", name);
        v.bindRoot(root);
        v.setMeta(meta);
    }
    internal static object Args(params string[] names)
    {
        // Each call builds one vector, so Args("coll", "x") gives ([coll x]) and every var
        // documents a single arity.
        return PersistentList.create(new object[]{RT.vector(Array.ConvertAll(names, n => (object)Symbol.intern(null, n)))});
    }
}
public static class utils_expr_0
{
    public static void eval()
    {
        UtilsMeta.Def("index-of", new IndexOfFn(), RT.mapUniqueKeys(Keyword.intern(null, "arglists"), UtilsMeta.Args("coll", "x"), Keyword.intern(null, "doc"), "The index of the first item of coll equal to x, or nil."));
    }
}
public static class utils_expr_1
{
    public static void eval()
    {
        UtilsMeta.Def("safe-parse-long", new TryParseLong(), RT.mapUniqueKeys(Keyword.intern(null, "arglists"), UtilsMeta.Args("s"), Keyword.intern(null, "doc"), "The long s spells, or nil when it does not parse."));
    }
}
public static class utils_expr_2
{
    public static void eval()
    {
        UtilsMeta.Def("safe>", new NilSafeGreater(), RT.mapUniqueKeys(Keyword.intern(null, "arglists"), UtilsMeta.Args("a", "b"), Keyword.intern(null, "doc"), "(> a b), or the nil/false argument when one is nil or false."));
    }
}
public static class utils_expr_3
{
    public static void eval()
    {
        UtilsMeta.Def("update-vals", new MetaCopier(), RT.mapUniqueKeys(Keyword.intern(null, "arglists"), UtilsMeta.Args("m", "f"), Keyword.intern(null, "doc"), "m with (f v) for every value v."));
    }
}
public static class utils_expr_4
{
    public static void eval()
    {
        // abs is the only var here that also carries :inline, which holds an AbsExprBuilder object
        // beside the fn root.
        UtilsMeta.Def("abs", new Absolute(), RT.mapUniqueKeys(Keyword.intern(null, "arglists"), UtilsMeta.Args("a"), Keyword.intern(null, "inline"), new AbsExprBuilder(), Keyword.intern(null, "doc"), "The absolute value of a."));
    }
}
}
