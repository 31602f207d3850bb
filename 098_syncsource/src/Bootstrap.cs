/*
 * Initializes the handle-event namespace by running its setup steps in a fixed order.
 * basic_ws_expr_0 switches to the namespace, loads what it needs and registers it as loaded. The
 * handle_event steps then bind its vars.
 */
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
using nornerio.data_sync.sync_source;
using nornerio.data_sync.sync_source.basic_ws;

public static class Bootstrap
{
public static void Initialize() {

        // This call goes first so that the current namespace and the required namespaces exist
        // before the later steps bind vars.
        basic_ws_expr_0.eval();
        handle_event_expr_1.eval();
        handle_event_expr_2.eval();
        handle_event_expr_3.eval();
        handle_event_expr_4.eval();
        handle_event_expr_5.eval();
        handle_event_expr_6.eval();
    }
}
