/*
 * Binds the var server-event->sub-effect in the handle-event namespace to a ServerEventToSubEffect
 * instance, then sets its metadata. DataEventHandler reads this var by name at each call, so it
 * uses whatever is bound here.
 */
using System.Collections;
using System.Collections.Generic;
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
public static class handle_event_expr_1
{
public static void eval() {

#pragma warning disable 219
        // RT.var creates the var if it does not exist yet, so this binding does not depend on any
        // earlier definition.
        Var subEffectVar = RT.var("nornerio.data-sync.sync-source.basic-ws.handle-event", "server-event->sub-effect");
#pragma warning restore 219

        // bindRoot replaces any previous root, so running this step again installs a fresh
        // instance.
        subEffectVar.bindRoot(new ServerEventToSubEffect());

        // The :arglists entry only documents a ctx argument and an input destructured by
        // :event/keys [sub-id]. The behavior itself comes from ServerEventToSubEffect. The other
        // entries are a doc string, line and column positions, and the file.
        subEffectVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
            Keyword.intern(null, "arglists"), 
            clojure.lang.PersistentList.create((System.Collections.IList)new object[] { (APersistentVector)RT.vector(new object[] { Symbol.intern(null, "ctx"), (APersistentMap)RT.mapUniqueKeys(
                Keyword.intern("event", "keys"), 
                (APersistentVector)RT.vector(new object[] { Symbol.intern(null, "sub-id") })) }) }), 
            Keyword.intern(null, "doc"), 
            "如果事件包含sub-id，则构造订阅事件副作用。", 
            Keyword.intern(null, "source-span"), 
            (APersistentMap)RT.mapUniqueKeys(
                        Keyword.intern(null, "start-line"), 
                        5, 
                        Keyword.intern(null, "start-column"), 
                        2, 
                        Keyword.intern(null, "end-line"), 
                        8, 
                        Keyword.intern(null, "end-column"), 
                        81), 
            Keyword.intern(null, "column"), 
            2, 
            Keyword.intern(null, "line"), 
            5, 
            Keyword.intern(null, "file"), 
            "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/data-sync-master/src/nornerio/data_sync/sync_source/basic_ws/handle_event.clj"));
    }
}
}
