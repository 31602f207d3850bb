/*
 * Each eval below binds one var in the nornerio.loop-frame.subscribe namespace to a function
 * object and gives it :arglists and :doc metadata, all through SubscribeMeta.Def. subscribe_expr_0
 * also imports the reaction class before binding its factory.
 */
using System;
using clojure.lang;

namespace nornerio.loop_frame
{
    static class SubscribeMeta
    {
        /// <summary>
        /// RT.var finds or creates the var, and bindRoot replaces any earlier root, so running an
        /// eval again rebinds the var. The argument names become a list holding one vector of
        /// symbols: { "system", "query-id" } gives ([system query-id]). setMeta replaces the var's
        /// metadata rather than merging into it.
        /// </summary>
        internal static void Def(string name, object root, string[] args, string doc)
        {
            Var v = RT.var("nornerio.loop-frame.subscribe", name);
            v.bindRoot(root);
            v.setMeta(RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create(new object[] { RT.vector(Array.ConvertAll(args, n => (object)Symbol.intern((string)null, n))) }), Keyword.intern((string)null, "doc"), doc));
        }
    }

    public static class subscribe_expr_0
    {
        public static void eval()
        {
            // The import goes into whatever namespace is current when eval runs, which need not be
            // the namespace that Def writes to.
            Compiler.CurrentNamespace.importClass(typeof(nornerio.loop_frame.subscribe.reaction));
            SubscribeMeta.Def("->reaction", new ReactionConstructor(), new[] { "source", "compute-fn", "last-source", "last-result" }, "Positional factory function for class nornerio.loop_frame.subscribe.reaction.");
        }
    }

    public static class subscribe_expr_1
    {
        public static void eval()
        {
            SubscribeMeta.Def("make-reaction-default", new ReactionDefaultFactory(), new[] { "system", "query-fn", "query-id" }, "A reaction of query-fn over the system, worked out again when the system state changes.");
        }
    }

    public static class subscribe_expr_2
    {
        public static void eval()
        {
            SubscribeMeta.Def("make-new-reaction", new ReactionSpecBuilder(), new[] { "system", "query-fns", "query-id", "context" }, "A new reaction of the query fn of query-id.");
        }
    }

    public static class subscribe_expr_3
    {
        public static void eval()
        {
            SubscribeMeta.Def("subscribe", new ReactionLookup(), new[] { "system", "query-id" }, "The system's reaction of query-id, or a new one.");
        }
    }

    public static class subscribe_expr_4
    {
        public static void eval()
        {
            SubscribeMeta.Def("update-query-fns-and-reactions", new ReactionSubscriptionSpec(), new[] { "system", "query-fns" }, "The system state with query-fns merged in and the reactions of changed queries made again; nil when nothing changed.");
        }
    }
}
