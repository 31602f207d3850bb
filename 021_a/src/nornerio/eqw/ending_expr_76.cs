/// <summary>
/// Backs the possible-moves var. When the state has a truthy :next-act, it hands the same state and
/// position to the ending-possible-moves multimethod and returns that result; otherwise it returns
/// nil. ending_expr_76.eval binds an instance as the var's root and attaches arglists [state pos],
/// a doc string and the source position. Only two-argument calls are reported as supported.
/// </summary>
public class PossibleMovesFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextActKey;
    internal static clojure.lang.Var EndingPossibleMovesVar;
    static PossibleMovesFunction() {
        NextActKey = clojure.lang.Keyword.intern((string)null, "next-act");
        EndingPossibleMovesVar = clojure.lang.RT.@var("nornerio.eqw.ending", "ending-possible-moves");
    }
    public PossibleMovesFunction() {
    }
    public override object invoke(object state, object pos) {
        // Invoking the keyword looks :next-act up in the state; for a map {:next-act
        // :declare-end}, this yields :declare-end.
        object nextAct = ((clojure.lang.IFn)(object)NextActKey).invoke(state);
        // The multimethod is reached through getRawRoot on each call, so the methods added to it,
        // such as those from ending_expr_71 and ending_expr_73, are used. A false or missing
        // :next-act skips dispatch entirely.
        return (nextAct is bool ? (bool)nextAct : nextAct != null) ? (object)((clojure.lang.IFn)EndingPossibleMovesVar.getRawRoot()).invoke(state, pos) : null;
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.eqw {
    public static class ending_expr_76 {
        public static void eval() {
            clojure.lang.Var possibleMovesVar = clojure.lang.RT.@var("nornerio.eqw.ending", "possible-moves");
            possibleMovesVar.bindRoot((object)new PossibleMovesFunction());
            possibleMovesVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "pos")})}), clojure.lang.Keyword.intern((string)null, "doc"), "返回 :end 阶段可能的行动。无 :next-act 或未知 :next-act 时返回 nil。", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1180, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1184, clojure.lang.Keyword.intern((string)null, "end-column"), (object)40}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1180, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc"}));
        }
    }
    public static class ending_expr_77 {
        public static void eval() {
        }
    }
}
