/*
 * A zero-argument function that refers clojure.core into the current namespace. It then requires
 * the pull-response namespace, referring handle-pull-response, and the subscription namespace
 * under the alias sub. It acts on whatever namespace is current, which basic_ws_expr_0 sets with
 * in-ns before calling it.
 */
using System;
using System.Reflection.Emit;
using System.Dynamic;
using Runtime = clojure.lang.Runtime;
using RT = clojure.lang.RT;
using Symbol = clojure.lang.Symbol;
using Var = clojure.lang.Var;
using AFn = clojure.lang.AFn;
using IFn = clojure.lang.IFn;
using IObj = clojure.lang.IObj;
using ISeq = clojure.lang.ISeq;
using Obj = clojure.lang.Obj;
using Util = clojure.lang.Util;
using APersistentMap = clojure.lang.APersistentMap;
using APersistentSet = clojure.lang.APersistentSet;
using APersistentVector = clojure.lang.APersistentVector;
using IPersistentMap = clojure.lang.IPersistentMap;
using Keyword = clojure.lang.Keyword;
using PersistentVector = clojure.lang.PersistentVector;
using LazilyPersistentVector = clojure.lang.LazilyPersistentVector;
using Reflector = clojure.lang.Reflector;
using AFunction = clojure.lang.AFunction;
using Associative = clojure.lang.Associative;
using PersistentArrayMap = clojure.lang.PersistentArrayMap;
public class RequireNamespaces : AFunction
{



#pragma warning disable 436
    internal readonly static Var ReferVar = RT.var("clojure.core", "refer");
    internal readonly static Var RequireVar = RT.var("clojure.core", "require");
#pragma warning restore 436

    public RequireNamespaces() {
    }

    public override Object invoke() {
        // The pushed frame is empty and is popped in finally, so it is removed even if refer or
        // require throws.
        Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);

        try {
            ((IFn)ReferVar.getRawRoot()).invoke(
                Symbol.intern(null, "clojure.core"));

            // require loads each namespace only if it is not yet loaded. The :refer and :as
            // options then add the referred var and the alias to the current namespace.
            return ((IFn)RequireVar.getRawRoot()).invoke(
                (APersistentVector)RT.vector(
                    new object[] { 
                        Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws.pull-response"), 
                        Keyword.intern(null, "refer"), 
                        (APersistentVector)RT.vector(
                            new object[] { 
                                Symbol.intern(null, "handle-pull-response") }) }), 
                (APersistentVector)RT.vector(
                    new object[] { 
                        Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws.subscription"), 
                        Keyword.intern(null, "as"), 
                        Symbol.intern(null, "sub") }));
        }
        finally {
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Reports arity 0 only.
    /// </summary>
    public override bool HasArity(int arity) {

        if(arity != 0) {
            return false;
        }

        return true;
    }
}
