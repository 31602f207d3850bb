/*
 * Handles a user-property reply: the :user/property response fetch-resp finds in the event goes,
 * with context and event, to update-user when truthy.
 */
using clojure.lang;

public class UserPropertyEffect : AFunction {
    internal static Keyword UserPropertyKey = Keyword.intern("user", "property");
    internal static Var FetchRespFn = RT.var("nornerio.data-sync.sync-source.prop", "fetch-resp");
    internal static Var UpdateUserFn = RT.var("nornerio.data-sync.sync-source.prop", "update-user");

    public override object invoke(object ctx, object ev) {
        object resp = ((IFn)FetchRespFn.getRawRoot()).invoke(ev, UserPropertyKey);
        // Nil or false means no response to apply, so null is returned.
        if (resp is bool ? (bool)resp : resp != null) {
            return ((IFn)UpdateUserFn.getRawRoot()).invoke(resp, ctx, ev);
        }
        return null;
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
