/*
 * Defines the vars of the queue-length namespace and builds its system-map from them.
 * design_expr_9 switches into the namespace first. queue_length_expr_0 to _2 then bind
 * update-queue-length, clear-queue-length and when-queue-succ through QueueLengthDefs.Def.
 * queue_length_expr_3 reads those roots and puts them under :event-fns, so it must run after the
 * other three.
 */
using clojure.lang;

public partial class SourceSpanMapper
{
    /// <summary>
    /// when-queue-succ: f wrapped to run only for an event whose :from-effect is the :queue-succ
    /// message.
    /// </summary>
    public IObj invokeTyped(object f)
    {
        var filter = new QueueSuccessFilter();
        // The wrapper holds f in its next field and is returned in place of f; f is not called
        // here.
        filter.next = f;
        return filter;
    }
}

namespace nornerio.integrated_client
{
    /// <summary>
    /// Sets the current namespace to queue-length and runs FunMapRequirer. It then runs
    /// TransactionFunctions through runInTransaction, which supplies the transaction that any ref
    /// change inside it requires.
    /// </summary>
    public static class design_expr_9
    {
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.integrated-client.design.game.queue-length"));
            ((IFn)new FunMapRequirer()).invoke();
            if (!Symbol.intern(null, "nornerio.integrated-client.design.game.queue-length").Equals(Symbol.intern(null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new TransactionFunctions());
            }
        }
    }
}

namespace nornerio.integrated_client.design.game
{
    static class QueueLengthDefs
    {
        internal const string Ns = "nornerio.integrated-client.design.game.queue-length";

        /// <summary>
        /// Interns or finds the var and binds its root. It then replaces the var's whole metadata
        /// with :arglists, a list holding one vector built from arglist, and :doc, so any earlier
        /// metadata is lost.
        /// </summary>
        internal static void Def(string name, object root, string doc, params object[] arglist)
        {
            Var v = RT.var(Ns, name);
            v.bindRoot(root);
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(arglist) }), Keyword.intern(null, "doc"), doc }));
        }

        /// <summary>
        /// Builds a {:keys [...]} destructuring map for arglists; for example, Keys("sync-result",
        /// "fake-queue-length") gives {:keys [sync-result fake-queue-length]}, and no names give
        /// {:keys []}.
        /// </summary>
        internal static object Keys(params string[] names)
        {
            object[] syms = new object[names.Length];
            for (int i = 0; i < names.Length; i++) syms[i] = Symbol.intern(null, names[i]);
            return RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(syms) });
        }
    }

    public static class queue_length_expr_0
    {
        public static void eval()
        {
            // The arglist has two map parameters: the first destructures both plain :keys and
            // :design/keys, the second comes from Keys.
            QueueLengthDefs.Def("update-queue-length", new QueueEventHandler(), "While in the global queue, shows a queue length and moves it on every second; out of it, stops.",
                RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(new object[] { Symbol.intern(null, "f-rand"), Symbol.intern(null, "f-real-time") }), Keyword.intern("design", "keys"), RT.vector(new object[] { Symbol.intern(null, "in-global-queue?"), Symbol.intern(null, "global-queue-length") }) }),
                QueueLengthDefs.Keys("sync-result", "fake-queue-length"));
        }
    }

    public static class queue_length_expr_1
    {
        public static void eval()
        {
            QueueLengthDefs.Def("clear-queue-length", new QueueLengthPredicate(), "Clears the queue length shown.",
                RT.mapUniqueKeys(new object[] { Keyword.intern("design", "keys"), RT.vector(new object[] { Symbol.intern(null, "global-queue-length") }) }), Symbol.intern(null, "_"));
        }
    }

    public static class queue_length_expr_2
    {
        public static void eval()
        {
            QueueLengthDefs.Def("when-queue-succ", new SourceSpanMapper(), "f, run only for the events that come from the :queue-succ message.", Symbol.intern(null, "f"));
        }
    }

    public static class queue_length_expr_3
    {
        public static void eval()
        {
            Var v = RT.var(QueueLengthDefs.Ns, "system-map");
            // The root is read once, here, so system-map keeps this function value and a later
            // rebinding of update-queue-length does not reach it. The var must already be bound by
            // queue_length_expr_0.
            object update = RT.var(QueueLengthDefs.Ns, "update-queue-length").getRawRoot();
            // Two :event-fns keys share the same update handler. when-queue-succ is called now on
            // clear-queue-length's root, so queue_length_expr_1 and _2 must have run. The
            // :design/global-queue-length value is GlobalQueueLengthLookup passed through
            // fun-wrapper, then trace-wrapper with nil, then cache-wrapper with DbKvExtractor,
            // innermost first.
            v.bindRoot((APersistentMap)RT.mapUniqueKeys(new object[] {
                Keyword.intern("design", "global-queue-length"), ((IFn)RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot()).invoke(((IFn)RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot()).invoke(new GlobalQueueLengthLookup()), null), new DbKvExtractor()),
                Keyword.intern(null, "event-fns"), RT.mapUniqueKeys(new object[] {
                    Keyword.intern("op-id", "start-multi-queue"), update,
                    Keyword.intern("event-id", "fake-queue-update"), update,
                    Keyword.intern("op-id", "register-game-events"), ((IFn)RT.var(QueueLengthDefs.Ns, "when-queue-succ").getRawRoot()).invoke(RT.var(QueueLengthDefs.Ns, "clear-queue-length").getRawRoot()) }) }));
            // setMeta replaces the var's metadata, leaving only :doc.
            v.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "doc"), "The global queue's length shown while queueing: :design/global-queue-length, kept in db-kv." }));
        }
    }
}
