/*
 * Defines the var filter-valid-types in nornerio.gd.combination.type. Register binds its root to a
 * ValidTypeFilterFn and attaches arglists, doc and source-location metadata. The function keeps
 * only the truthy items of its argument by filtering with identity, and it returns nil instead of
 * an empty sequence when none remain.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_10
    {
        public static void Register()
        {
            {
                Var __v = RT.var("nornerio.gd.combination.type", "filter-valid-types");

                __v.bindRoot(new ValidTypeFilterFn());
                __v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]
                {
                    RT.vector(Symbol.intern((string)null, "types"))
                }), Keyword.intern((string)null, "doc"), "过滤有效的类型识别结果", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), (object)86, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)91, Keyword.intern((string)null, "end-column"), (object)15), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)86, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
            }
        }
    }
}

public class ValidTypeFilterFn : AFunction
{
    static Var IdentityVar;
    static Var FilterVar;
    static Var SeqVar;

    static ValidTypeFilterFn()
    {
        IdentityVar = RT.var("clojure.core", "identity");
        FilterVar = RT.var("clojure.core", "filter");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public ValidTypeFilterFn()
    {
    }

    public override object invoke(object types)
    {
        var valid = ((IFn)FilterVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), types);
        // filter is lazy, so seq forces only enough of it to test for emptiness, and the lazy
        // result itself is returned. For example, [nil x false y] gives (x y), while [nil false]
        // gives nil.
        return (object)(ISeq)((IFn)SeqVar.getRawRoot()).invoke(valid) != null ? valid : null;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }

        return true;
    }
}
