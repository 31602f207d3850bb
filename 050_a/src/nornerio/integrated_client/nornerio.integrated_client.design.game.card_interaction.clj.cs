/*
 * Switches the current Clojure namespace to card-interaction, then invokes a loader object and a
 * registrar, in that order.
 */
using System;
using Magic.Runtime;
using clojure.lang;

namespace nornerio.integrated_client
{
  public static class design_expr_3
  {
    public static void eval()
    {
      ((IFn)RT.@var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.card-interaction"));
      new HyperlinkLibraryLoader().invoke();
      // The registrar runs inside an STM transaction, and only when the namespace symbol differs
      // from clojure.core.
      if (!Symbol.intern(null, "nornerio.integrated-client.design.game.card-interaction").Equals(Symbol.intern(null, "clojure.core")))
        LockingTransaction.runInTransaction(new LoadedLibsRegistrar());
    }
  }
}
