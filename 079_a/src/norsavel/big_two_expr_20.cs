/*
 * Binds the root of norsavel.big-two/moves-from to a new MapPlaysFromFn instance and attaches
 * metadata: an arglist of [state cards], a doc string, and the recorded source span, line, column
 * and file.
 */
using Clojure = clojure.lang;

namespace norsavel {
    /// <summary>
    /// Registers the definition of norsavel.big-two/moves-from at load time; the value bound here
    /// is what callers of that var receive.
    /// </summary>
    public static class big_two_expr_20 {
        
        public static void eval() {
            clojure.lang.Var def1 = clojure.lang.RT.var("norsavel.big-two", "moves-from");
            // Until eval runs, the var is interned but unbound, and invoking its root fails;
            // running eval again replaces the root with a fresh instance.
            def1.bindRoot(new MapPlaysFromFn());
            // setMeta replaces rather than merges the var's metadata, so keys set earlier on this
            // var are dropped; mapUniqueKeys expects each key only once.
            def1.setMeta(((Clojure.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                            clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[] {
                                    ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                                clojure.lang.Symbol.intern(null, "state"),
                                                clojure.lang.Symbol.intern(null, "cards")})))}),
                            clojure.lang.Keyword.intern(null, "doc"), "Returns a sequence of moves representing all the plays from the given cards.\n   It does not take into consideration the cards on table or the pass.\n   The cards can be any cards from deck.\n   The plays result is order by strength.",
                            clojure.lang.Keyword.intern(null, "source-span"), ((Clojure.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                                    clojure.lang.Keyword.intern(null, "start-line"), (object)209L,
                                    clojure.lang.Keyword.intern(null, "start-column"), (object)2L,
                                    clojure.lang.Keyword.intern(null, "end-line"), (object)216L,
                                    clojure.lang.Keyword.intern(null, "end-column"), (object)37L}))),
                            clojure.lang.Keyword.intern(null, "column"), (object)2L,
                            clojure.lang.Keyword.intern(null, "line"), (object)209L,
                            clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"}))));
        }
    }
}
