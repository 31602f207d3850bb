/*
 * Binds the root of nornerio.eqw.core/tractor? to a new PairSequenceCheck and then attaches the
 * var's metadata. That metadata marks the var private and gives a single arglist [state cards n],
 * a doc string, the source span, the line, the column and the file path.
 */
namespace nornerio.eqw
{
    using System.Collections;
    using clojure.lang;
    
    public static class core_expr_52
    {
        
        public static void ApplyTractorMetadata()
        {
            Var tractorVar = RT.var("nornerio.eqw.core", "tractor?");
            tractorVar.bindRoot(new PairSequenceCheck());
            // The three-argument arglist matches the way TractorCheckFunction calls tractor?, with
            // state, a card group and Level.
            IPersistentVector argList = RT.vector(Symbol.intern(null, "state"), Symbol.intern(null, "cards"), Symbol.intern(null, "n"));
            IPersistentMap sourceSpan = RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 697, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 707, Keyword.intern(null, "end-column"), 38);
            // The :line and :column entries repeat the start-line and start-column of the source
            // span.
            IPersistentMap meta = RT.mapUniqueKeys(Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { argList }), Keyword.intern(null, "doc"), "判断是否为 n 级拖拉机", Keyword.intern(null, "source-span"), sourceSpan, Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 697, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc");
            tractorVar.setMeta(meta);
        }
        
    }
}
