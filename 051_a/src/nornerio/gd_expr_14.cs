/*
 * Defines nornerio.gd/wrap-non-interact, which tags the moves that the rules list under
 * :non-interact-acts. eval binds the var to a WrapNonInteractFunction. Each call builds a
 * NonInteractMarker that holds the rules and applies it eagerly over the moves with mapv, so the
 * result is a vector of the same length and order. For each move, the marker looks up the move's
 * :act in the rules' :non-interact-acts. On a truthy hit it assocs :act-type :non-interact onto
 * the move.
 */
using System;
using clojure.lang;
namespace nornerio {

[global::Clojure.LoadAttribute(IsDir=true, Source=@"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")]
public static class gd_expr_14 {
    public static void eval() {
        Var v0;
        v0 = RT.var("nornerio.gd", "wrap-non-interact");
        v0.bindRoot(new WrapNonInteractFunction());
        v0.setMeta(((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create(new Object[]{((APersistentVector)RT.vector(new Object[]{Symbol.intern((string)null, "rules"), Symbol.intern((string)null, "moves")}))}), Keyword.intern((string)null, "doc"), "对可能的moves进行是否无需用户操作的标签，无需用户操作的 move ，加上字段kv [:act-type :non-interact]", Keyword.intern((string)null, "source-span"), ((APersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 262, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 269, Keyword.intern((string)null, "end-column"), 16)), Keyword.intern((string)null, "column"), 2, Keyword.intern((string)null, "line"), 262, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc")));
    }

}

}

public class NonInteractMarker : AFunction {
    internal static Keyword NonInteractActsKey;
    internal static Keyword NonInteractKey;
    internal static Keyword ActTypeKey;
    internal static Keyword ActKey;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    /// <summary>
    /// The rules value captured for one call by WrapNonInteractFunction. It is read for
    /// :non-interact-acts on every move.
    /// </summary>
    internal Object rules;
    static NonInteractMarker() {
        NonInteractActsKey = Keyword.intern((String) null, "non-interact-acts");
        NonInteractKey = Keyword.intern((String) null, "non-interact");
        ActTypeKey = Keyword.intern((String) null, "act-type");
        ActKey = Keyword.intern((String) null, "act");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public NonInteractMarker() {
    }

    override public Object invoke(Object moveArg) {
        Object moveInput;
        moveInput = moveArg;
        Object isSeq;
        isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(moveInput);
        Object moveMap;
        // A move given as a seq of alternating keys and values becomes a hash map. That map, not
        // the original seq, is what is returned in both branches.
        moveMap = (isSeq is bool ? (bool)isSeq : isSeq != null)?PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveInput)):moveInput;
        Object move;
        move = moveMap;
        Object act;
        act = RT.get(moveMap, ActKey);
        Object nonInteract;
        // get works on a map or a set. With :non-interact-acts #{:pass}, act :pass yields :pass
        // and the move is tagged. An unlisted act, or rules without :non-interact-acts, yields nil
        // and leaves the move unchanged.
        nonInteract = RT.get(((IFn)NonInteractActsKey).invoke(rules), act);
        // Example: {:act :pass} becomes {:act :pass :act-type :non-interact}. Any existing
        // :act-type is overwritten.
        return (nonInteract is bool ? (bool)nonInteract : nonInteract != null)?((IFn)AssocVar.getRawRoot()).invoke(move, ActTypeKey, NonInteractKey):move;
    }

    public override bool HasArity(int arity) {
        if(arity != 1)
            return false;
        else
            return true;
    }
}

public class WrapNonInteractFunction : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword NonInteractActsKey;
    internal static Keyword NonInteractKey;
    internal static Keyword ActTypeKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ActKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var MapvVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;
    static WrapNonInteractFunction() {
        StartLineKey = Keyword.intern((String) null, "start-line");
        SourceSpanKey = Keyword.intern((String) null, "source-span");
        NonInteractActsKey = Keyword.intern((String) null, "non-interact-acts");
        NonInteractKey = Keyword.intern((String) null, "non-interact");
        ActTypeKey = Keyword.intern((String) null, "act-type");
        EndColumnKey = Keyword.intern((String) null, "end-column");
        ActKey = Keyword.intern((String) null, "act");
        ColumnKey = Keyword.intern((String) null, "column");
        LineKey = Keyword.intern((String) null, "line");
        EndLineKey = Keyword.intern((String) null, "end-line");
        StartColumnKey = Keyword.intern((String) null, "start-column");
        MapvVar = RT.var("clojure.core", "mapv");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public WrapNonInteractFunction() {
    }

    override public Object invoke(Object rules, Object moves) {
        IFn mapvFn;
        mapvFn = (IFn)MapvVar.getRawRoot();
        NonInteractMarker marker;
        // A new marker is made for each call, so the captured rules belong to this call only.
        // withMeta returns a copy that carries source-location metadata, and that copy is what
        // mapv applies.
        marker = new NonInteractMarker();
        marker.rules = rules;
        return mapvFn.invoke(((IObj)((IObj)marker)).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 265, ColumnKey, 10, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 265, StartColumnKey, 10, EndLineKey, 268, EndColumnKey, 19))), moves);
    }

    public override bool HasArity(int arity) {
        if(arity != 2)
            return false;
        else
            return true;
    }
}
