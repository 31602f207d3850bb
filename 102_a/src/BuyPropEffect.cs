/*
 * Turns a prop purchase reply into effects: the :prop/buy response fetched from the event, if it
 * is neither nil nor false, goes with context and event to update-prop; otherwise the result is
 * null.
 */
using clojure.lang;

public class BuyPropEffect : AFunction {
    internal static Keyword BuyKey = Keyword.intern("prop", "buy");
    internal static Var FetchRespFn = RT.var("nornerio.data-sync.sync-source.prop", "fetch-resp");
    internal static Var UpdatePropFn = RT.var("nornerio.data-sync.sync-source.prop", "update-prop");

    public override object invoke(object ctx, object ev) {
        object resp = ((IFn)FetchRespFn.getRawRoot()).invoke(ev, BuyKey);
        if (resp is bool ? (bool)resp : resp != null) {
            return ((IFn)UpdatePropFn.getRawRoot()).invoke(resp, ctx, ev);
        }
        return null;
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
