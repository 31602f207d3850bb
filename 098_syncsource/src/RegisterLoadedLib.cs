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
public class RegisterLoadedLib : AFunction
{



#pragma warning disable 436
    internal readonly static Var DerefVar = RT.var("clojure.core", "deref");
    internal readonly static Var CommuteVar = RT.var("clojure.core", "commute");
    internal readonly static Var ConjVar = RT.var("clojure.core", "conj");
#pragma warning restore 436

    public RegisterLoadedLib() {
    }

    /// <summary>
    /// The var's value is a ref, so deref yields the ref and commute conjs the symbol into its set.
    /// commute throws outside a transaction, which is why basic_ws_expr_0 runs this through
    /// LockingTransaction.runInTransaction. Conj into a set makes a repeated run a no-op.
    /// </summary>
    public override Object invoke() {
        return ((IFn)CommuteVar.getRawRoot()).invoke(
            ((IFn)DerefVar.getRawRoot()).invoke(
                RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.data-sync.sync-source.basic-ws.handle-event"));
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
