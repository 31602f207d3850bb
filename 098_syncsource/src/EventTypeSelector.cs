/*
 * The dispatch function of the handle-server-data multimethod, installed in handle_event_expr_2.
 * It returns the event's :type, first converting a key/value seq into a map.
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
using PersistentHashMap = clojure.lang.PersistentHashMap;
public class EventTypeSelector : AFunction
{



#pragma warning disable 436
    internal readonly static Keyword TypeKey = Keyword.intern(null, "type");
    internal readonly static Var SeqVar = RT.var("clojure.core", "seq");
    internal readonly static Var IsSeqVar = RT.var("clojure.core", "seq?");
#pragma warning restore 436

    /// <summary>
    /// ctx is ignored; only the event decides dispatch. For example, {:type :subscribe} dispatches
    /// on :subscribe. A missing :type or a null event gives null, which matches no method unless
    /// one is registered for null, so the MultiFn falls back to :default.
    /// </summary>
    public override Object invoke(object ctx, object serverEvent) {

        object eventArg = serverEvent;

        object isSeq = 
            ((IFn)IsSeqVar.getRawRoot()).invoke(
                eventArg);

        // Same seq-to-map normalization as in the other handlers: truthy seq? means a flat
        // key/value seq.
        object eventMap = 
            (isSeq is bool ?
                ((bool)isSeq) :
                (isSeq != null)) ? 
            PersistentHashMap.create(
                (ISeq)((IFn)SeqVar.getRawRoot()).invoke(
                    (ISeq)eventArg)) : 
            eventArg;

        object type = 
            RT.get(
                eventMap,
                (object)TypeKey);

        return type;
    }

    public override bool HasArity(int arity) {

        if(arity != 2) {
            return false;
        }

        return true;
    }
}
