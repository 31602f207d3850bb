/// <summary>
/// Three-argument check over a hand and a combination. When enabled is truthy, it returns true only
/// if the combination, counted through nornerio.gd.combination/-cards, holds more cards than the
/// hand and the hand holds fewer than four cards; otherwise it returns false.
/// </summary>
public class CardCountCheck : clojure.lang.AFunction {
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var CardsMinusVar;
    internal static clojure.lang.Var LessThanVar;
    internal static clojure.lang.Var GreaterThanVar;
    static CardCountCheck()
    {
        CountVar = clojure.lang.RT.var("clojure.core", "count");
        CardsMinusVar = clojure.lang.RT.var("nornerio.gd.combination", "-cards");
        LessThanVar = clojure.lang.RT.var("clojure.core", "<");
        GreaterThanVar = clojure.lang.RT.var("clojure.core", ">");
    }
    public CardCountCheck()
    {
    }
    public override object invoke(object enabled, object combi, object cards)
    {
        int cardCount = clojure.lang.RT.count(cards);
        object combiValue = combi;
        // A nil combi is counted as zero cards, which can never exceed the hand size, so the check
        // then comes out false.
        int combiCardCount = clojure.lang.RT.count(clojure.lang.Util.identical(combiValue, (object)null) ? null : (object)((clojure.lang.IFn)CardsMinusVar.getRawRoot()).invoke(combiValue));
        object result;
        // When disabled, the enabled value itself is returned unchanged (false or nil), not a fresh
        // boolean.
        if (!(enabled is bool ? (bool)enabled : enabled != null))
        {
            result = enabled;
        }
        else
        {
            bool moreThanHand = (bool)(combiCardCount > cardCount);
            // Example: a five-card combi against a three-card hand gives 5 > 3 and 3 < 4, so true;
            // against a four-card hand, 4 < 4 fails and the result is false.
            result = (object)((moreThanHand ? cardCount < 4L : moreThanHand) ? (object)Magic.Constants.True : (object)Magic.Constants.False);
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
