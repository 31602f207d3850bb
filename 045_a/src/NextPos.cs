/*
 * Reads :next-pos from a game state. A seq argument is first turned into a hash map of alternating
 * keys and values, so keyword-style arguments work like a map; a missing key gives nil.
 */
using System;
using Object = System.Object;

public class NextPos : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextPosKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredVar;
    static NextPos() {
        NextPosKey = clojure.lang.Keyword.intern((string)null, "next-pos");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
    }
    public NextPos() {
    }
    public override object invoke(object arg) {
        object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(arg);
        object state = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)arg)) : arg;
        return clojure.lang.RT.@get(state, (object)NextPosKey);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
