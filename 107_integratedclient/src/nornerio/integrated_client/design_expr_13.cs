/*
 * Makes field-queue the current namespace, sets its doc metadata, runs the require step and
 * records the namespace in *loaded-libs*.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client
{
    public static class design_expr_13
    {
        /// <summary>
        /// in-ns must come before the require step, because refer and require act on the current
        /// namespace.
        /// </summary>
        public static void eval()
        {
((IFn)RT.var("clojure.core","in-ns").getRawRoot()).invoke(((IObj)Symbol.intern(null,"nornerio.integrated-client.design.field-queue")).withMeta(RT.mapUniqueKeys(Keyword.intern(null,"doc"), "倍场和排队模式")));
((AReference)Namespace.find((Symbol)((IObj)Symbol.intern(null,"nornerio.integrated-client.design.field-queue")).withMeta(RT.mapUniqueKeys(Keyword.intern(null,"doc"), "倍场和排队模式"))))
.resetMeta(RT.mapUniqueKeys(Keyword.intern(null,"doc"), "倍场和排队模式"));
   //require
(new global::RequireNamespacesFunction()).invoke();
// The two symbols compared here are fixed and differ, so the registration runs on every call,
// inside a transaction because it uses commute.
if(!((Symbol)((IObj)Symbol.intern(null,"nornerio.integrated-client.design.field-queue")).withMeta(RT.mapUniqueKeys(Keyword.intern(null,"doc"), "倍场和排队模式"))).Equals(Symbol.intern(null,"clojure.core")))
{
    LockingTransaction.runInTransaction(new global::RegisterLoadedLibFunction());
}
        }
    }
}
