/*
 * Reports the game as over when the state's :phase is nil or absent; the state may be a map or a
 * key/value sequence. invokeTyped returns the plain bool, and invoke boxes it for Clojure callers.
 */
using System;
using clojure.lang;
public class GameOverPredicate : clojure.lang.AFunction, Magic.Function<bool, object>{
    internal static clojure.lang.Keyword PhaseKeyword;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static GameOverPredicate(){PhaseKeyword = clojure.lang.Keyword.intern(null, "phase");
SeqVar = clojure.lang.RT.var("clojure.core", "seq");
SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");}
public GameOverPredicate(){}
public bool invokeTyped(object args){Object options = args;
Object isSeq;
      isSeq = ((clojure.lang.IFn)(SeqPredicateVar.getRawRoot())).invoke(options);
Object stateMap = (((isSeq is bool)?((bool)isSeq) : isSeq!=null))
            ?clojure.lang.PersistentHashMap.create((ISeq)(((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke((ISeq)(options))))
            :options;
Object phase;
      phase = clojure.lang.RT.get(stateMap,PhaseKeyword);
// identical with nil means a :phase of false still counts as not over; only nil or a missing key
// ends the game.
return Util.identical(phase,null);}
public override object invoke(object args){return invokeTyped(args) ? (object)Magic.Constants.True : (object)Magic.Constants.False;}
public override bool HasArity(int c) { if (c != 1) return false; return true; }
}
