/// <summary>
/// Decides whether scoring can run, first by asking game-over? and otherwise by checking :next-act
/// against the two announcement acts. game-over? is fetched from its var on each call, so it sees
/// whatever function is currently bound there.
/// </summary>
public class ScoreReadyFn : clojure.lang.AFunction{
    internal static clojure.lang.Keyword DeclareEndKeyword;
    internal static clojure.lang.Keyword NextActKeyword;
    internal static clojure.lang.Keyword DeclareChongGuanKeyword;
    internal static clojure.lang.Var ContainsVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var GameOverVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static ScoreReadyFn(){DeclareEndKeyword = clojure.lang.Keyword.intern(null, "declare-end");
NextActKeyword = clojure.lang.Keyword.intern(null, "next-act");
DeclareChongGuanKeyword = clojure.lang.Keyword.intern(null, "declare-chong-guan");
ContainsVar = clojure.lang.RT.var("clojure.core", "contains?");
SeqVar = clojure.lang.RT.var("clojure.core", "seq");
GameOverVar = clojure.lang.RT.var("nornerio.eqw", "game-over?");
SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");}
public ScoreReadyFn(){}
/// <summary>
/// True once the game is over, or while the end phase announces the settlement (:declare-end or
/// :declare-chong-guan).
/// </summary>
public override object invoke(object state){
object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(state);
// A key/value sequence is rebuilt as a map first, so game-over? and the :next-act lookup both
// receive a map.
object m = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(state)) : state;
object over = ((clojure.lang.IFn)GameOverVar.getRawRoot()).invoke(m);
// Returns game-over?'s own truthy value instead of coercing it to a boolean.
if (over is bool ? (bool)over : over != null) return over;
// Tests membership in a two-keyword set; a missing :next-act looks up nil and yields false.
return ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(clojure.lang.PersistentHashSet.create(DeclareEndKeyword, DeclareChongGuanKeyword), clojure.lang.RT.get(m, NextActKeyword));}
public override bool HasArity(int c) { if (c != 1) return false; return true; }
}
