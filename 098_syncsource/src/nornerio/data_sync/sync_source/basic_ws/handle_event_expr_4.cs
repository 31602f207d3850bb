/*
 * Attaches a new DataEventHandler to the handle-server-data multimethod for the dispatch value
 * :data, which EventTypeSelector yields when an event's :type is :data. Registering :data again
 * replaces the earlier handler, and the other methods, :default included, are not touched.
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
namespace nornerio.data_sync.sync_source.basic_ws
{
/// <summary>
/// Registers the method for events of :type :data. It needs the multimethod created by
/// handle_event_expr_2 to exist first.
/// </summary>
public static class handle_event_expr_4
{
/// <summary>
/// If the Var's root is still unbound or holds an object other than a MultiFn, the cast throws
/// InvalidCastException and no method is added.
/// </summary>
public static void eval() {



        ((clojure.lang.MultiFn)RT.var("nornerio.data-sync.sync-source.basic-ws.handle-event", "handle-server-data").getRawRoot()).addMethod(Keyword.intern(null, "data"), new DataEventHandler());

    }
}
}
