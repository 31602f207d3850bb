public class MultiplierConfigBuilder : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword ChallengerWinKey;
    internal static global::clojure.lang.Keyword GiveUpKey;
    internal static global::clojure.lang.Keyword BossWinKey;
    internal static global::clojure.lang.Keyword BidKey;
    internal static global::clojure.lang.Var PartialVar;
    internal static global::clojure.lang.Var UpdateMapValsVar;
    internal static global::clojure.lang.Var MultiplyVar;
    static MultiplierConfigBuilder()
    {
        ChallengerWinKey = global::clojure.lang.Keyword.intern(null, "challenger-win");
        GiveUpKey = global::clojure.lang.Keyword.intern(null, "give-up");
        BossWinKey = global::clojure.lang.Keyword.intern(null, "boss-win");
        BidKey = global::clojure.lang.Keyword.intern(null, "bid");
        PartialVar = global::clojure.lang.RT.var("clojure.core", "partial");
        UpdateMapValsVar = global::clojure.lang.RT.var("nornerio.eqw.rules", "update-map-vals");
        MultiplyVar = global::clojure.lang.RT.var("clojure.core", "*");
    }
    public MultiplierConfigBuilder()
    {
    }
    /// <summary>
    /// Example: challengerWin {[0 29] -1, [30 59] -2} with multiplier 2 becomes {[0 29] -2, [30 59]
    /// -4}, and the keys stay as they are. A nil input map yields an empty map, since
    /// update-map-vals builds into an empty map.
    /// </summary>
    public override global::clojure.lang.APersistentMap invokeTyped(object bid, object giveUp, object bossWin, object challengerWin, object multiplier)
    {
        return (global::clojure.lang.APersistentMap)(object)global::clojure.lang.RT.mapUniqueKeys(global::MultiplierConfigBuilder.BidKey, bid, global::MultiplierConfigBuilder.GiveUpKey, ((global::clojure.lang.IFn)global::MultiplierConfigBuilder.UpdateMapValsVar.getRawRoot()).invoke(giveUp, ((global::clojure.lang.IFn)global::MultiplierConfigBuilder.PartialVar.getRawRoot()).invoke(global::MultiplierConfigBuilder.MultiplyVar.getRawRoot(), multiplier)), global::MultiplierConfigBuilder.BossWinKey, ((global::clojure.lang.IFn)global::MultiplierConfigBuilder.UpdateMapValsVar.getRawRoot()).invoke(bossWin, ((global::clojure.lang.IFn)global::MultiplierConfigBuilder.PartialVar.getRawRoot()).invoke(global::MultiplierConfigBuilder.MultiplyVar.getRawRoot(), multiplier)), global::MultiplierConfigBuilder.ChallengerWinKey, ((global::clojure.lang.IFn)global::MultiplierConfigBuilder.UpdateMapValsVar.getRawRoot()).invoke(challengerWin, ((global::clojure.lang.IFn)global::MultiplierConfigBuilder.PartialVar.getRawRoot()).invoke(global::MultiplierConfigBuilder.MultiplyVar.getRawRoot(), multiplier)));
    }
    /// <summary>
    /// invoke forwards the five arguments to invokeTyped, so Clojure callers get the same map;
    /// HasArity admits only five arguments.
    /// </summary>
    public override object invoke(object bid, object giveUp, object bossWin, object challengerWin, object multiplier)
    {
        return this.invokeTyped(bid, giveUp, bossWin, challengerWin, multiplier);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 5)
        {
            return false;
        }
        return true;
    }
}
