/*
 * Performs a namespace's setup as a zero-argument function: it refers clojure.core into the
 * current namespace, then requires the namespaces whose vars are used elsewhere. The work runs
 * inside a pushed thread-binding frame that is always popped. It returns whatever require returns.
 */
using System.Collections.Concurrent;
using System.Dynamic;
using clojure.lang;

public class ReferAndRequireFn : AFunction
{
    /// <summary>
    /// Looked up once; the call sites read the raw root, so they use the current definitions of
    /// refer and require.
    /// </summary>
    internal static readonly Var ReferVar;
    internal static readonly Var RequireVar;

    static ReferAndRequireFn()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public ReferAndRequireFn()
    {
    }

    /// <summary>
    /// The ns form's requires: clojure.core referred and every namespace whose system map or sync
    /// source mk-system joins.
    /// </summary>
    public override object invoke()
    {
        // Opens an empty binding frame; the finally block pops it, so the thread's binding stack
        // stays balanced even if a require throws partway through the list.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core"));
            // In the order the namespaces' ns forms are numbered after this one (integrated_client_expr_0 to _36).
            return ((IFn)RequireVar.getRawRoot()).applyTo(RT.seq(new object[] {
                RT.vector(Symbol.intern((string)null, "nornerio.loop-frame"), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "lf")),
                Symbol.intern((string)null, "nornerio.hyperlink"),
                Symbol.intern((string)null, "nornerio.indexer"),
                Symbol.intern((string)null, "nornerio.client.db-context"),
                Symbol.intern((string)null, "nornerio.client.db-context.opener"),
                Symbol.intern((string)null, "nornerio.client.entity-render"),
                Symbol.intern((string)null, "nornerio.card-game"),
                Symbol.intern((string)null, "nornerio.data-sync"),
                Symbol.intern((string)null, "nornerio.data-sync.effect.protocol.http"),
                Symbol.intern((string)null, "nornerio.data-sync.effect.protocol.sse"),
                Symbol.intern((string)null, "nornerio.data-sync.effect.protocol.ws"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.game-server-list"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.game-server"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.game-sse"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.basic-ws"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.game"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.prop"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.game-record"),
                Symbol.intern((string)null, "nornerio.data-sync.hyperlink-opener.data-sync"),
                Symbol.intern((string)null, "nornerio.dynamic-ui"),
                Symbol.intern((string)null, "nornerio.dynamic-ui.submit-opener"),
                Symbol.intern((string)null, "nornerio.hyperlink.events"),
                Symbol.intern((string)null, "nornerio.integrated-client.design"),
                Symbol.intern((string)null, "nornerio.integrated-client.game-perform"),
                Symbol.intern((string)null, "nornerio.integrated-client.legacy-game"),
                Symbol.intern((string)null, "nornerio.integrated-client.opener.report"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.report"),
                Symbol.intern((string)null, "nornerio.integrated-client.render-root"),
                Symbol.intern((string)null, "nornerio.perform"),
                Symbol.intern((string)null, "nornerio.perform.timer"),
                Symbol.intern((string)null, "nornerio.data-sync.sync-source.server-event"),
                Symbol.intern((string)null, "nornerio.data-sync.effect.connection.heartbeat.ws"),
                Symbol.intern((string)null, "norsavel.big-two-api"),
                Symbol.intern((string)null, "norsavel.big-two-integration"),
                Symbol.intern((string)null, "nornerio.gd-api"),
                Symbol.intern((string)null, "nornerio.eqw-api"),
                Symbol.intern((string)null, "norsavel.meta-game.core"),
                Symbol.intern((string)null, "norsavel.meta-game.tournament") }));
        }
        finally
        {
            // Must match the push above exactly once; popping without a matching push would
            // unbalance the thread's binding stack.
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int arity)
    {
        {
            // Only the zero-argument call is supported, matching the single invoke override.
            if (arity == 0)
            {
                return true;
            }
        }
        return false;
    }
}
