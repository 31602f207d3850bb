/*
 * Defines the handle-server-data multimethod in the handle-event namespace. Metadata is set on the
 * var first. A new MultiFn is bound only when the var has no root or its root is not already a
 * MultiFn. The MultiFn dispatches on the event's :type through EventTypeSelector, with :default as
 * the fallback value and the global hierarchy for isa? checks.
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
using MultiFn = clojure.lang.MultiFn;
using IRef = clojure.lang.IRef;
using IDeref = clojure.lang.IDeref;
namespace nornerio.data_sync.sync_source.basic_ws
{
public static class handle_event_expr_2
{
public static void eval() {

#pragma warning disable 219
        Var handle_server_data = RT.var("nornerio.data-sync.sync-source.basic-ws.handle-event", "handle-server-data");
#pragma warning restore 219

        handle_server_data.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
            Keyword.intern(null, "doc"), 
            "根据type分类处理数据，生成若干副作用。", 
            Keyword.intern(null, "file"), 
            "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/basic_ws/handle_event.clj"));

        Var serverDataVar = handle_server_data;

        // Keeping an existing MultiFn preserves the methods already added to it. Binding a new one
        // would start with an empty method table. hasRoot is tested first, so deref only runs on a
        // var that has a root.
        if((!(serverDataVar.hasRoot()) || 
            !((((IDeref)serverDataVar).deref()) is MultiFn))) {

            Var multiFnVar = RT.var("nornerio.data-sync.sync-source.basic-ws.handle-event", "handle-server-data");

            // Dispatch value :default names the method used when no method matches a :type.
            // global-hierarchy lets derive relations between :type values select a method.
            multiFnVar.bindRoot(new MultiFn("handle-server-data", (IFn)(((IObj)(new EventTypeSelector())).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
                Keyword.intern(null, "line"), 
                12, 
                Keyword.intern(null, "column"), 
                4, 
                Keyword.intern(null, "source-span"), 
                (APersistentMap)RT.mapUniqueKeys(
                            Keyword.intern(null, "start-line"), 
                            12, 
                            Keyword.intern(null, "start-column"), 
                            4, 
                            Keyword.intern(null, "end-line"), 
                            13, 
                            Keyword.intern(null, "end-column"), 
                            10) ))), 
                Keyword.intern(null, "default"),
                (IRef)RT.var("clojure.core", "global-hierarchy")));

            // RT.var returns the same var as handle_server_data, so this sets the same doc and
            // file metadata again on the freshly bound var.
            multiFnVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
                Keyword.intern(null, "doc"), 
                "根据type分类处理数据，生成若干副作用。", 
                Keyword.intern(null, "file"), 
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/basic_ws/handle_event.clj"));

        }

    }
}
}
