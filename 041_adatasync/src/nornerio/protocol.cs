/*
 * Sets up execute-sync-req as a multimethod that dispatches through NetworkKeyExtractor, with
 * :default as its default dispatch value and the global hierarchy. It then adds
 * UnsupportedNetworkMethod as its :default method, so an unknown network fails with ex-info.
 * protocol_expr_0 must run before protocol_expr_1.
 */
using clojure.lang;

/// <summary>
/// The :default method of execute-sync-req: a request over a network no method is registered for
/// fails with that network in its data.
/// </summary>
public class UnsupportedNetworkMethod : AFunction
{
    internal static Keyword NetworkKeyword = Keyword.intern(null, "network");
    internal static Var ExInfoVar = RT.var("clojure.core", "ex-info");
    internal static Var StrVar = RT.var("clojure.core", "str");

    public override object invoke(object req, object context, object f)
    {
        object network = RT.get(req, NetworkKeyword);
        // Example: {:network :ftp} throws with the message "not support network :ftp" and data
        // {:network :ftp}; with no :network the message ends after the space, since str of nil is
        // empty.
        throw (System.Exception)((IFn)ExInfoVar.getRawRoot()).invoke(((IFn)StrVar.getRawRoot()).invoke("not support network ", network), RT.mapUniqueKeys(NetworkKeyword, network));
    }
    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}

namespace nornerio.data_sync.effect
{
    public static class protocol_expr_0
    {
        public static void eval()
        {
            Var v = RT.var("nornerio.data-sync.effect.protocol", "execute-sync-req");
            // A var that already holds a MultiFn is left alone, so methods added to it earlier are
            // kept when this runs again; metadata is set only when the multimethod is created.
            bool hasMulti = v.hasRoot() && v.deref() is MultiFn;
            if (!hasMulti)
            {
                v.bindRoot(new MultiFn("execute-sync-req", new NetworkKeyExtractor(), Keyword.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
                v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "context"), Symbol.intern(null, "f")})}), Keyword.intern(null, "doc"), "Carries out a sync request over its :network (:http, :sse, :websocket) with the delegates of context; f gets each result {:sync-result .. :sync-data ..}. Returns the connection or request the delegate gives back."}));
            }
        }
    }

    public static class protocol_expr_1
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.data-sync.effect.protocol", "execute-sync-req").getRawRoot()).addMethod(Keyword.intern(null, "default"), new UnsupportedNetworkMethod());
        }
    }
}
