/*
 * Makes `nornerio.dynamic-ui.submit-opener` the current namespace, runs its refer and require,
 * then records it among loaded libs.
 */
using System;

namespace nornerio {
  public static class integrated_client_expr_18 {
    public static void Execute() {
      ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)clojure.lang.Symbol.intern((String) null, "nornerio.dynamic-ui.submit-opener"));
      ((clojure.lang.IFn)(object)new ReferRequireLoader()).invoke();
      // These two distinct constant symbols never compare equal, so registration runs on every
      // call.
      if(!clojure.lang.Symbol.intern((String) null, "nornerio.dynamic-ui.submit-opener").Equals((object)clojure.lang.Symbol.intern((String) null, "clojure.core")))
      {
        clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new LoadedLibsRegistrar());
      }
    }
  }
}
