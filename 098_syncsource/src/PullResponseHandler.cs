/*
 * A one-argument function applied to each entry of a pull response. It splits the entry by
 * position into a path and data. It then calls handle-pull-response with the ctx stored in its
 * field, the path and the data.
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
public class PullResponseHandler : AFunction
{



#pragma warning disable 436
    internal readonly static Var NthVar = RT.var("clojure.core", "nth");
    internal readonly static Var HandlePullResponseVar = RT.var("nornerio.data-sync.sync-source.basic-ws.pull-response", "handle-pull-response");
#pragma warning restore 436

    /// <summary>
    /// PullResponseMerger sets this right after construction. invoke passes it on unchanged, so an
    /// instance whose field was never set passes null.
    /// </summary>
    internal object ctx;

    public override Object invoke(Object entry) {

        object entryArg = (object)entry;

        // nth with a null default gives null for a missing position instead of throwing. A map
        // entry [k v] yields k as the path, and at 282 v as the data.
        object path = 
            ((IFn)NthVar.getRawRoot()).invoke(
                entryArg,
                (object)0L,
                (object)null);

        object data = 
            ((IFn)NthVar.getRawRoot()).invoke(
                entryArg,
                (object)1L,
                (object)null);

        return ((IFn)HandlePullResponseVar.getRawRoot()).invoke(
            ctx,
            path,
            data);
    }

    public override bool HasArity(int arity) {

        if(arity != 1) {
            return false;
        }

        return true;
    }
}
