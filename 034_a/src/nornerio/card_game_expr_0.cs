/*
 * Enters namespace nornerio.card-game.core and invokes a CoreReferrer. Because that namespace
 * symbol differs from clojure.core, it then runs a LoadedLibsRegistrar inside a
 * LockingTransaction.
 */
using System;
using clojure.lang;

namespace nornerio {
    public static class card_game_expr_0 {
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.card-game.core"));
            ((IFn)new CoreReferrer()).invoke();
            
            object f;
            if (!Symbol.intern(null, "nornerio.card-game.core").Equals(Symbol.intern(null, "clojure.core"))) {
                LockingTransaction.runInTransaction( (IFn)new LoadedLibsRegistrar());
                f = null;

            }
            else {
                f = null;
            }
        }
    }
}
