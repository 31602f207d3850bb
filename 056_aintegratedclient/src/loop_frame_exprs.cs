/*
 * Defines the public vars of nornerio.loop-frame, one static class per var. Each eval binds the
 * var's root and attaches arglists and doc metadata through LoopFrameMeta. Rerunning an eval
 * rebinds its var to a new object, which for default-system means a new atom holding nil. Every
 * var is looked up by its namespace and name, so the evals do not depend on one another and can
 * run in any order.
 */
using System;
using clojure.lang;

namespace nornerio
{
    static class LoopFrameMeta
    {
        /// <summary>
        /// RT.var creates the namespace and the var when they are absent. setMeta replaces the
        /// whole metadata map, so anything set earlier, such as :declared, is gone. A null arglists
        /// writes only :doc, which suits a var that holds a value rather than a function.
        /// </summary>
        internal static void Def(string name, object root, object arglists, string doc)
        {
            Var v = RT.var("nornerio.loop-frame", name);
            v.bindRoot(root);
            v.setMeta(arglists == null ? RT.mapUniqueKeys(Keyword.intern(null, "doc"), doc) : RT.mapUniqueKeys(Keyword.intern(null, "arglists"), arglists, Keyword.intern(null, "doc"), doc));
        }
        /// <summary>
        /// Builds one arglist vector of unqualified symbols: Args("system", "event") gives [system
        /// event]. "&amp;" becomes the plain symbol &amp;, so a variadic list reads as it would in
        /// Clojure.
        /// </summary>
        internal static object Args(params string[] names)
        {
            return RT.vector(Array.ConvertAll(names, n => (object)Symbol.intern(null, n)));
        }
    }

    public static class loop_frame_expr_3
    {
        public static void eval()
        {
            // Lists two arities, shortest first: [system-map] and [system-map & more].
            LoopFrameMeta.Def("mk-system", new MakeSystemFn(), PersistentList.create(new object[] { LoopFrameMeta.Args("system-map"), LoopFrameMeta.Args("system-map", "&", "more") }), "Makes a system from one or more system maps, merged by merge-system-map; dispatch! is its default dispatcher.");
        }
    }
    public static class loop_frame_expr_4
    {
        public static void eval()
        {
            LoopFrameMeta.Def("db", new GetSystemDb(), PersistentList.create(new object[] { LoopFrameMeta.Args("system") }), "The system's :db.");
        }
    }
    public static class loop_frame_expr_5
    {
        public static void eval()
        {
            LoopFrameMeta.Def("dispatch!", new DispatchEvent(), PersistentList.create(new object[] { LoopFrameMeta.Args("system", "event") }), "Runs the event's event fns and their effects.");
        }
    }
    public static class loop_frame_expr_6
    {
        public static void eval()
        {
            LoopFrameMeta.Def("reg-event-fn!", new AppendEventFns(), PersistentList.create(new object[] { LoopFrameMeta.Args("system", "event-id", "f") }), "Adds an event fn (fn [context event]) for event-id; gives the fn that removes it.");
        }
    }
    public static class loop_frame_expr_7
    {
        public static void eval()
        {
            LoopFrameMeta.Def("reg-effect-fn!", new UpdateEffectFns(), PersistentList.create(new object[] { LoopFrameMeta.Args("system", "effect-key", "f") }), "Sets the effect fn (fn [system value]) of effect-key.");
        }
    }
    public static class loop_frame_expr_8
    {
        public static void eval()
        {
            LoopFrameMeta.Def("reg-query-fn!", new UpdateQueryFns(), PersistentList.create(new object[] { LoopFrameMeta.Args("system", "query-id", "f") }), "Sets the query fn (fn [state]) of query-id.");
        }
    }
    public static class loop_frame_expr_9
    {
        public static void eval()
        {
            // The root is a fresh atom holding nil, so derefing it gives nil until something
            // resets it. Evaluating this again puts in a new atom and forgets any system held
            // before.
            LoopFrameMeta.Def("default-system", new Atom(null), null, "Holds the system set by set-default-system!.");
        }
    }
    public static class loop_frame_expr_10
    {
        public static void eval()
        {
            LoopFrameMeta.Def("set-default-system!", new ResetDefaultSystem(), PersistentList.create(new object[] { LoopFrameMeta.Args("system") }), "Makes system the default system.");
        }
    }
    public static class loop_frame_expr_11
    {
        public static void eval()
        {
            // The one-argument arity takes no system, so the function bound here decides which
            // system it uses.
            LoopFrameMeta.Def("subscribe!", new SubscribeReactions(), PersistentList.create(new object[] { LoopFrameMeta.Args("query-id"), LoopFrameMeta.Args("system", "query-id") }), "The reaction of query-id (deref it for the value), kept in the system.");
        }
    }
    public static class loop_frame_expr_12
    {
        public static void eval()
        {
            LoopFrameMeta.Def("merge-db!", new SpanMerge(), PersistentList.create(new object[] { LoopFrameMeta.Args("m") }), "Merges m into the default system's :db.");
        }
    }
    public static class loop_frame_expr_13
    {
        public static void eval()
        {
            LoopFrameMeta.Def("update-query-fns!", new ResetReactions(), PersistentList.create(new object[] { LoopFrameMeta.Args("query-fns") }), "Merges query-fns into the default system's and makes the reactions of changed queries again.");
        }
    }
}
