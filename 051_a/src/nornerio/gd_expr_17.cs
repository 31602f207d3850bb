using clojure.lang;
namespace nornerio {
/// <summary>
/// Loading this class binds can-add-base-score directly to the value of
/// nornerio.gd.core/can-add-base-score. Because it copies the root value at load time, rebinding
/// the core var later does not reach this one.
/// </summary>
[global::Clojure.LoadAttribute(IsDir=true, Source=@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")]
public static class gd_expr_17 {
    public static void eval() {
        Var v0;
        v0 = RT.var("nornerio.gd", "can-add-base-score");
        v0.bindRoot(RT.var("nornerio.gd.core", "can-add-base-score").getRawRoot());
        v0.setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "可以加的底分数量，combi-type 是 keyword 类型", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 289, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 291, Keyword.intern((string)null, "end-column"), 27)), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 289, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")));
    }

}

}
