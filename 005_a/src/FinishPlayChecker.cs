/// <summary>
/// Three-argument check that looks at only the first of matches. It returns that match, as a map,
/// when finishCheck is truthy, nornerio.gd.core/can-play-finish? accepts it for players and its
/// :combi-type is :single. In every other case, including an empty matches, it returns nil.
/// </summary>
public class FinishPlayChecker : clojure.lang.AFunction {
    internal static clojure.lang.Keyword SingleKey;
    internal static clojure.lang.Keyword CombiTypeKey;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var CanPlayFinishVar;
    internal static clojure.lang.Var SeqPredVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var SeqVar;
    static FinishPlayChecker()
    {
        SingleKey = clojure.lang.Keyword.intern((string)null, "single");
        CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        EqualsVar = clojure.lang.RT.var("clojure.core", "=");
        CanPlayFinishVar = clojure.lang.RT.var("nornerio.gd.core", "can-play-finish?");
        SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
        FirstVar = clojure.lang.RT.var("clojure.core", "first");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
    }
    public FinishPlayChecker()
    {
    }
    public override object invoke(object matches, object players, object finishCheck)
    {
        object first = ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(matches);
        object firstTest = first;
        object result;
        // A first element of false is treated the same as an empty matches.
        if (!(first is bool ? (bool)firstTest : firstTest != null))
        {
            result = null;
        }
        else
        {
            object match = first;
            object isSeq = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(match);
            // A match given as a seq of alternating keys and values is turned into a hash map;
            // e.g. (:combi-type :single :cards c) becomes {:combi-type :single, :cards c}. A map
            // passes unchanged.
            object matchMap = (object)((isSeq is bool ? (bool)isSeq : isSeq != null) ? (object)clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)match)) : (object)match);
            object combiMatch = matchMap;
            object combiType = clojure.lang.RT.get(matchMap, (object)CombiTypeKey);
            object check = finishCheck;
            object checkTest = check;
            object passed;
            // A falsy finishCheck ends the test here, so can-play-finish? is never called.
            if (!(check is bool ? (bool)checkTest : checkTest != null))
            {
                passed = check;
            }
            else
            {
                object canFinish = ((clojure.lang.IFn)CanPlayFinishVar.getRawRoot()).invoke(players, combiMatch);
                object canFinishTest = canFinish;
                // Example: can-play-finish? truthy and type :pair gives (= :single :pair), which
                // is false, so the result is nil.
                passed = (object)((canFinish is bool ? (bool)canFinishTest : canFinishTest != null) ? ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke((object)SingleKey, combiType) : (object)canFinish);
            }
            // Only a truthy passed returns the map form of the match; the original seq form is
            // never returned.
            result = (object)((passed is bool ? (bool)passed : passed != null) ? (object)combiMatch : (object)null);
        }
        return result;
    }
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}
