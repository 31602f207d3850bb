/*
 * Defines nornerio.loop-frame.system: functions that change a system kept in an atom, and the
 * rules by which system maps combine. append-system! swaps a value in at a path and returns a
 * closure over the same system, path and value that can take it out again. merge-system-map merges
 * whole maps first, then merges five nested keys again with per-key strategies. Each system_expr
 * eval binds one var through SystemMeta, always with a single arglist and a doc string.
 */
using System;
using clojure.lang;

public partial class AppendToPath {
    /// <summary>
    /// Appends value at path with as-set-when-append and gives the fn that takes it out again.
    /// </summary>
    public clojure.lang.IObj invokeTyped(object system, object path, object value) {
        ((clojure.lang.IFn)(SwapVar.getRawRoot())).invoke(system, UpdateInVar.getRawRoot(), path, AsSetWhenAppendVar.getRawRoot(), value);
        // The append is already done at this point. swap! applied update-in with path, so
        // as-set-when-append received the value held at path and the new value. Because swap! may
        // retry, as-set-when-append can run more than once. The returned object keeps system, path
        // and value, so the removal targets the same place and item.
        UpdateAppendPath unappend = new UpdateAppendPath();
        unappend.system = system;
        unappend.path = path;
        unappend.value = value;
        return unappend;
    }
}

public partial class MergeSystemMaps {
    /// <summary>
    /// Merges the system maps in order (the first map's type is kept, so a fun-map stays one);
    /// :effect-fns, :db, :context, :event-fns and :query-fns are merged key by key with the
    /// strategy of key->merge-f.
    /// </summary>
    public object invokeTyped(clojure.lang.ISeq systemMaps) {
        // This is (apply merge system-maps), where later maps win whole keys. For {:db {:a 1}} and
        // {:db {:b 2}}, this step alone leaves {:db {:b 2}}. The five keys below are then merged
        // again from every map.
        object merged = ((clojure.lang.IFn)(ApplyVar.getRawRoot())).invoke(MergeVar.getRawRoot(), systemMaps);
        MergeKeyValues mergeKey = new MergeKeyValues();
        // The closure gets all the maps, not just merged, so each key's strategy can combine that
        // key's value from every map in order.
        mergeKey.entries = systemMaps;
        object keys = clojure.lang.RT.vector(EffectFnsKeyword, DbKeyword, ContextKeyword, EventFnsKeyword, QueryFnsKeyword);
        // (into merged (map mergeKey keys)) conjs each result onto merged, so each call must give
        // a [key value] pair or a map. Those values replace what the plain merge left for the five
        // keys.
        return ((clojure.lang.IFn)(IntoVar.getRawRoot())).invoke(merged, ((clojure.lang.IFn)(MapVar.getRawRoot())).invoke(mergeKey, keys));
    }
}

namespace nornerio.loop_frame {
    static class SystemMeta {
        /// <summary>
        /// Works like LoopFrameMeta.Def but in nornerio.loop-frame.system, and it always writes
        /// :arglists. The arglists argument must therefore be a list of vectors, as Args gives.
        /// </summary>
        internal static void Def(string name, object root, object arglists, string doc) {
            Var v = RT.var("nornerio.loop-frame.system", name);
            v.bindRoot(root);
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), arglists, Keyword.intern(null, "doc"), doc));
        }
        internal static object Args(params string[] names) {
            // Allows one arity only: Args("held", "item") gives ([held item]).
            return PersistentList.create(new object[]{RT.vector(Array.ConvertAll(names, n => (object)Symbol.intern(null, n)))});
        }
    }
    public static class system_expr_0 {
        public static void eval() {
            SystemMeta.Def("update-system!", new AssocSystemPath(), SystemMeta.Args("system", "path", "value"), "Sets value at path in the system.");
        }
    }
    public static class system_expr_1 {
        public static void eval() {
            SystemMeta.Def("reset-system!", new ResetSystem(), SystemMeta.Args("system", "system-map"), "Replaces the whole system map.");
        }
    }
    public static class system_expr_2 {
        public static void eval() {
            SystemMeta.Def("as-set-when-append", new AppendGuard(), SystemMeta.Args("held", "item"), "Appends item to what is held, gathering different values in a set.");
        }
    }
    public static class system_expr_3 {
        public static void eval() {
            SystemMeta.Def("un-append", new RemoveAppendedItem(), SystemMeta.Args("appended", "item"), "Takes an appended value out again.");
        }
    }
    public static class system_expr_4 {
        public static void eval() {
            SystemMeta.Def("throw-exception-when-append", new ThrowConflictError(), SystemMeta.Args("held", "item"), "Keeps an equal value; a different one is a :conflict-value error.");
        }
    }
    public static class system_expr_5 {
        public static void eval() {
            SystemMeta.Def("append-system!", new AppendToPath(), SystemMeta.Args("system", "path", "value"), "Appends value at path in the system; gives the fn that takes it out again.");
        }
    }
    public static class system_expr_6 {
        public static void eval() {
            SystemMeta.Def("default-db-transactor!", new UpdateDbState(), SystemMeta.Args("system", "db"), "The default :db effect: replaces the system's :db.");
        }
    }
    public static class system_expr_7 {
        public static void eval() {
            SystemMeta.Def("default-events-dispatcher", new DispatchEvents(), SystemMeta.Args("system", "events"), "The default :events effect: dispatches each event through [:context :dispatch-event].");
        }
    }
    public static class system_expr_8 {
        public static void eval() {
            SystemMeta.Def("default-exception-thrower!", new ThrowFunction(), SystemMeta.Args("system", "exp"), "The default :exception effect: throws the exception.");
        }
    }
    public static class system_expr_9 {
        public static void eval() {
            SystemMeta.Def("append-default-comp-if-nil", new DefaultSystemMap(), SystemMeta.Args("system-map", "dispatch-event"), "Fills in the default :db, :events and :exception effects and the dispatcher where the system map has none.");
        }
    }
    public static class system_expr_10 {
        public static void eval() {
            SystemMeta.Def("mk-system", new CreateSystemAtom(), SystemMeta.Args("system-map", "default-comp"), "Makes the system (the :context's :system-map->system, or an atom) from a system map; (default-comp system) becomes the default dispatcher.");
        }
    }
    public static class system_expr_11 {
        public static void eval() {
            SystemMeta.Def("key->merge-f", new SelectAppendStrategy(), SystemMeta.Args("k"), "How the values of key k in several system maps merge.");
        }
    }
    public static class system_expr_12 {
        public static void eval() {
            // The arglist ([& system-maps]) is built by hand. The rest arguments arrive as the
            // ISeq that MergeSystemMaps.invokeTyped takes, which is nil when no map is passed.
            SystemMeta.Def("merge-system-map", new MergeSystemMaps(), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "&"), Symbol.intern(null, "system-maps"))}), "Merges system maps; :effect-fns, :db, :context, :event-fns and :query-fns merge key by key.");
        }
    }
    public static class system_expr_13 {
        public static void eval() {
            SystemMeta.Def("db", new GetDb(), SystemMeta.Args("system"), "The system's :db.");
        }
    }
}
