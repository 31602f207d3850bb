/// <summary>
/// Looks up one seat's hand by reading [:player-cards pos] from the state with get-in, returning
/// nil when either level is missing.
/// </summary>
public class HandOfPositionFn : clojure.lang.AFunction{
    internal static clojure.lang.Keyword PlayerCardsKeyword;
    internal static clojure.lang.Var GetInVar;
    static HandOfPositionFn(){PlayerCardsKeyword = clojure.lang.Keyword.intern(null, "player-cards");
GetInVar = clojure.lang.RT.var("clojure.core", "get-in");}
public HandOfPositionFn(){}
public override object invoke(object state,object pos){return ((clojure.lang.IFn)(GetInVar.getRawRoot())).invoke(state,(clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{PlayerCardsKeyword,pos})));}
public override bool HasArity(int c) { if (c != 2) return false; return true; }
}
