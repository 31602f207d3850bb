/*
 * Prepares the handle-event namespace. It makes that namespace current and runs RequireNamespaces
 * to refer clojure.core and load its dependencies. It then records the namespace in *loaded-libs*
 * inside a transaction.
 */
using System;
using System.Reflection.Emit;
using System.Dynamic;
using Runtime = clojure.lang.Runtime;
using RT = clojure.lang.RT;
using Symbol = clojure.lang.Symbol;
using Var = clojure.lang.Var;
using AFn = clojure.lang.AFn;
using IFn = clojure.lang.IFn;
using IObj = clojure.lang.IObj;
using ISeq = clojure.lang.ISeq;
using Obj = clojure.lang.Obj;
using Util = clojure.lang.Util;
using APersistentMap = clojure.lang.APersistentMap;
using APersistentSet = clojure.lang.APersistentSet;
using APersistentVector = clojure.lang.APersistentVector;
using IPersistentMap = clojure.lang.IPersistentMap;
using Keyword = clojure.lang.Keyword;
using PersistentVector = clojure.lang.PersistentVector;
using LazilyPersistentVector = clojure.lang.LazilyPersistentVector;
using Reflector = clojure.lang.Reflector;
using AFunction = clojure.lang.AFunction;
namespace nornerio.data_sync.sync_source
{
public static class basic_ws_expr_0
{
public static void eval() {


        ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern("nornerio.data-sync.sync-source.basic-ws.handle-event"));

        // This must follow in-ns, because refer and require act on the current namespace.
        new RequireNamespaces().invoke();

        // Registration is skipped only for clojure.core itself. With these two different symbols
        // the condition holds, so RegisterLoadedLib runs.
        if(!(Symbol.intern("nornerio.data-sync.sync-source.basic-ws.handle-event").Equals(Symbol.intern("clojure.core"))))
        {
            // runInTransaction supplies the transaction that commute inside RegisterLoadedLib
            // requires.
            clojure.lang.LockingTransaction.runInTransaction(new RegisterLoadedLib());

        }

    }
}
}
