/*
 * Handles a prop transfer reply: the :prop/transfer response fetch-resp finds in the event goes,
 * with context and event, to update-prop when truthy.
 */
using clojure.lang;

public class TransferPropEffect : AFunction {
    internal static Keyword TransferKey = Keyword.intern("prop", "transfer");
    internal static Var FetchRespFn = RT.var("nornerio.data-sync.sync-source.prop", "fetch-resp");
    internal static Var UpdatePropFn = RT.var("nornerio.data-sync.sync-source.prop", "update-prop");

    public override object invoke(object ctx, object ev) {
        object resp = ((IFn)FetchRespFn.getRawRoot()).invoke(ev, TransferKey);
        // Nil or false means no response to apply, so the handler yields null.
        if (resp is bool ? (bool)resp : resp != null) {
            return ((IFn)UpdatePropFn.getRawRoot()).invoke(resp, ctx, ev);
        }
        return null;
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
