/*
 * Handles a pull-response event. It reads :data, maps each of its entries through a
 * PullResponseHandler bound to ctx, and combines the resulting maps with merge-with concat. Values
 * under the same key from different entries are therefore joined into one sequence. The event may
 * be a map or a key/value seq.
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
public class PullResponseMerger : AFunction
{



#pragma warning disable 436
    internal readonly static Keyword StartLineKey = Keyword.intern(null, "start-line");
    internal readonly static Keyword SourceSpanKey = Keyword.intern(null, "source-span");
    internal readonly static Keyword EndColumnKey = Keyword.intern(null, "end-column");
    internal readonly static Keyword ColumnKey = Keyword.intern(null, "column");
    internal readonly static Keyword LineKey = Keyword.intern(null, "line");
    internal readonly static Keyword EndLineKey = Keyword.intern(null, "end-line");
    internal readonly static Keyword StartColumnKey = Keyword.intern(null, "start-column");
    internal readonly static Keyword DataKey = Keyword.intern(null, "data");
    internal readonly static Var NthVar = RT.var("clojure.core", "nth");
    internal readonly static Var ApplyVar = RT.var("clojure.core", "apply");
    internal readonly static Var ConcatVar = RT.var("clojure.core", "concat");
    internal readonly static Var SeqVar = RT.var("clojure.core", "seq");
    internal readonly static Var MapVar = RT.var("clojure.core", "map");
    internal readonly static Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal readonly static Var HandlePullResponseVar = RT.var("nornerio.data-sync.sync-source.basic-ws.pull-response", "handle-pull-response");
    internal readonly static Var MergeWithVar = RT.var("clojure.core", "merge-with");
#pragma warning restore 436

    public override Object invoke(Object ctx, Object serverEvent) {

        object eventArg = serverEvent;

        object isSeq = 
            ((IFn)IsSeqVar.getRawRoot()).invoke(
                eventArg);

        // A seq? event is rebuilt as a hash map so RT.get can find :data; any other value is used
        // as it is.
        object eventMap = 
            (isSeq is bool ?
                ((bool)isSeq) :
                (isSeq != null)) ? 
            PersistentHashMap.create(
                (ISeq)((IFn)SeqVar.getRawRoot()).invoke(
                    (ISeq)eventArg)) : 
            eventArg;

        object data = 
            RT.get(
                eventMap,
                (object)DataKey);

        // A fresh handler is made per call and its ctx field is set before map runs it, so
        // concurrent events do not share ctx.
        PullResponseHandler handler = new PullResponseHandler();
        handler.ctx = ctx;

        // Equivalent to (apply merge-with concat (map handler data)). Because :data is walked as a
        // seq, a map yields [path value] entries. For example, results {:events [a]} and {:events
        // [b] :db-tx [c]} combine to {:events (a b) :db-tx [c]}. A key present in only one result
        // keeps its value unconcatenated. Empty or null :data gives no maps, and merge-with then
        // returns null. The metadata attached by withMeta only records line and column positions.
        return ((IFn)ApplyVar.getRawRoot()).invoke(
            MergeWithVar.getRawRoot(),
            ConcatVar.getRawRoot(),
            ((IFn)MapVar.getRawRoot()).invoke(
                ((IObj)handler).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(
                    LineKey, 
                    40, 
                    ColumnKey, 
                    14, 
                    SourceSpanKey, 
                    (APersistentMap)RT.mapUniqueKeys(
                                StartLineKey, 
                                40, 
                                StartColumnKey, 
                                14, 
                                EndLineKey, 
                                41, 
                                EndColumnKey, 
                                46))),
                data));
    }

    public override bool HasArity(int arity) {

        if(arity != 2) {
            return false;
        }

        return true;
    }
}
