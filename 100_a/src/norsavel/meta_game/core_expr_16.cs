/*
 * Registers :turn-previous on mk-setup-next, returning mk-setup-next-game partially applied to
 * previous-cyclic.
 */
using System;
using clojure.lang;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_16 {
        public static void eval() {
            ((MultiFn)RT.var("norsavel.meta-game.core", "mk-setup-next").getRawRoot()).addMethod(Keyword.intern((string)null, "turn-previous"), new TurnPreviousFunction());
        }
    }
}

/// <summary>
/// Ignores match. Both roots are read at each call and fixed inside the returned one-argument
/// partial.
/// </summary>
public class TurnPreviousFunction : AFunction {
    internal static readonly Var MkSetupNextGameVar = RT.var("norsavel.meta-game.core", "mk-setup-next-game");
    internal static readonly Var PartialVar = RT.var("clojure.core", "partial");
    internal static readonly Var PreviousCyclicVar = RT.var("norsavel.meta-game.core", "previous-cyclic");

    public override Object invoke(Object match) {
        // Mirrors TurnNextFunction, with only the position function swapped.
        return ((IFn)PartialVar.getRawRoot()).invoke(MkSetupNextGameVar.getRawRoot(), PreviousCyclicVar.getRawRoot());
    }

    public override bool HasArity(int arity) {
        {
            if (arity != 1) {
                return false;
            }
            return true;
        }
    }
}
