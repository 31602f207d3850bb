/*
 * Registers previous-cyclic in the norsavel.meta-game.core namespace: eval binds the var's root to
 * a PreviousCyclicIndex and attaches metadata with its argument list, doc string and source
 * position. The function decrements the seat with dec and wraps it with mod over the count, giving
 * the (seat, count) shape that turn-start-pos expects of a seat function.
 */
using System;
using clojure.lang;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_10 {
        public static void eval() {
            Var previous_cyclic_var = RT.var("norsavel.meta-game.core", "previous-cyclic");
            previous_cyclic_var.bindRoot(new PreviousCyclicIndex());
            previous_cyclic_var.setMeta(((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[] { ((APersistentVector)RT.vector(new object[] { Symbol.intern((string)null, "n"), Symbol.intern((string)null, "count") }))}), Keyword.intern((string)null, "doc"), @"Returns the previous cyclic index in a circular list with a given count.", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern((string)null, "start-line"), 95, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 98, Keyword.intern((string)null, "end-column"), 23 }
            )), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 95, Keyword.intern((string)null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc"})));
        }
    }
}

/// <summary>
/// Steps a seat index backward; Clojure mod takes the sign of the divisor, so with count 4, seat 0
/// goes to 3 rather than -1.
/// </summary>
public class PreviousCyclicIndex : AFunction {
    /// <summary>
    /// The vars are resolved once, but their roots are read on each call, so the current mod and
    /// dec are used.
    /// </summary>
    internal static readonly Var ModVar = RT.var("clojure.core", "mod");
    internal static readonly Var DecVar = RT.var("clojure.core", "dec");

    /// <summary>
    /// A zero count makes mod divide by zero.
    /// </summary>
    public override Object invoke(Object n, Object count) {
        // A seat past the end also wraps: with n 5 and count 4, dec gives 4 and mod gives 0.
        return ((IFn)ModVar.getRawRoot()).invoke((((IFn)DecVar.getRawRoot()).invoke(n)), count);
    }

    /// <summary>
    /// Only arity 2 is reported, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        {
            if (arity != 2) {
                return false;
            }
            return true;
        }
    }
}
