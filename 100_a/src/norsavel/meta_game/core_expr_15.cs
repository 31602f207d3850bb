/*
 * Registers :turn-next on mk-setup-next, returning mk-setup-next-game partially applied to
 * next-cyclic.
 */
using System;
using clojure.lang;
using System.Collections.Concurrent;

namespace norsavel.meta_game {
    public static class core_expr_15 {
        public static void eval() {
            ((MultiFn)RT.var("norsavel.meta-game.core", "mk-setup-next").getRawRoot()).addMethod(Keyword.intern((string)null, "turn-next"), new TurnNextFunction());
        }
    }
}

/// <summary>
/// Ignores match. Both roots are read at each call, so the returned partial keeps whatever
/// functions the vars hold at that moment.
/// </summary>
public class TurnNextFunction : AFunction {
    internal static readonly Var MkSetupNextGameVar = RT.var("norsavel.meta-game.core", "mk-setup-next-game");
    internal static readonly Var NextCyclicVar = RT.var("norsavel.meta-game.core", "next-cyclic");
    internal static readonly Var PartialVar = RT.var("clojure.core", "partial");

    public override Object invoke(Object match) {
        // The result is a one-argument function of the last sub-game.
        return ((IFn)PartialVar.getRawRoot()).invoke(MkSetupNextGameVar.getRawRoot(), NextCyclicVar.getRawRoot());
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
