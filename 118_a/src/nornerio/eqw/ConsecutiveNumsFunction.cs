/*
 * Tests whether a collection of numbers forms a run with no gaps and no repeats, and installs that
 * test as the root of the var consecutive-nums? in nornerio.eqw.core. ConsecutiveNumsFunction
 * sorts the input, subtracts each element from its successor, and uses every? with
 * EqualsOnePredicate to require every difference to be 1. core_expr_50.eval must run before the
 * var is called.
 */
using Magic;

public class EqualsOnePredicate : clojure.lang.AFunction {
    internal static clojure.lang.Var EqualsVar;

    static EqualsOnePredicate() {
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public EqualsOnePredicate() {
    }

    public override object invoke(object c) {
        // Each difference is compared with clojure.core = against the long 1.
        return ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(c, 1L);
    }

    /// <summary>
    /// Only one-argument calls are accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) { return false; }
        return true;
    }
}

public class ConsecutiveNumsFunction : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Var RestVar;
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var SortVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var EveryVar;
    internal static clojure.lang.Var EqualsVar;

    static ConsecutiveNumsFunction() {
        RestVar = clojure.lang.RT.var("clojure.core", "rest");
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        SortVar = clojure.lang.RT.var("clojure.core", "sort");
        MapVar = clojure.lang.RT.var("clojure.core", "map");
        EveryVar = clojure.lang.RT.var("clojure.core", "every?");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
    }

    public ConsecutiveNumsFunction() {
    }

    public bool invokeTyped(object nums) {
        object sorted = ((clojure.lang.IFn)SortVar.getRawRoot()).invoke(nums);
        object following = ((clojure.lang.IFn)RestVar.getRawRoot()).invoke(sorted);
        // map stops at the shorter sequence, so there is one difference fewer than elements:
        // sorted (1 2 3) and rest (2 3) give (1 1).
        object differences = ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(MinusVar.getRawRoot(), following, sorted);
        // every? is true on an empty sequence, so inputs of zero or one element count as
        // consecutive. A repeat fails: [1 1 2] gives differences (0 1).
        object allOne = ((clojure.lang.IFn)EveryVar.getRawRoot()).invoke(new EqualsOnePredicate(), differences);
        // A non-bool result counts as true unless it is null.
        return allOne is bool ? (bool)allOne : allOne != null;
    }

    public override object invoke(object nums) {
        // The typed result is boxed into the Magic.Constants true or false values.
        return invokeTyped(nums) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }

    public override bool HasArity(int arity) {
        if (arity != 1) { return false; }
        return true;
    }
}

namespace nornerio.eqw {
    public static class core_expr_50 {
            
        public static void eval() {
            // Binds the function as the var's root, then attaches arglists and source metadata.
            var __V = clojure.lang.RT.var( "nornerio.eqw.core", "consecutive-nums?");
            __V.bindRoot( new ConsecutiveNumsFunction() );
            __V.setMeta( ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create( new object[] { (clojure.lang.APersistentVector) ( clojure.lang.RT.vector( clojure.lang.Symbol.intern(null, "nums") ) ) } ), clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap) clojure.lang.RT.mapUniqueKeys( clojure.lang.Keyword.intern(null, "start-line"), 681, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 686, clojure.lang.Keyword.intern(null, "end-column"), 30 ) ), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 681, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc" ) ) );
        }

    }

}
