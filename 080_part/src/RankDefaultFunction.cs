using System;
using clojure.lang;

/// <summary>
/// The card that ranks a combination: of the nums held most often, the card that comes last in the
/// combination's cards, which the callers keep sorted low to high. A single gives its card, a pair
/// its higher card, a full house the highest card of its three.
/// </summary>
public class RankDefaultFunction : AFunction
{
    readonly static internal Keyword NumKeyword = Keyword.intern(null, "num");
    readonly static internal Var FrequenciesVar = RT.var("clojure.core", "frequencies");
    readonly static internal Var MapVar = RT.var("clojure.core", "map");
    public override Object invoke(Object type, Object cards)
    {
        IPersistentMap counts = (IPersistentMap)((IFn)FrequenciesVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(NumKeyword, cards));
        long most = 0;
        for (ISeq s = RT.seq(counts); s != null; s = s.next())
            most = Math.Max(most, RT.longCast(((IMapEntry)s.first()).val()));
        Object rank = null;
        for (ISeq s = RT.seq(cards); s != null; s = s.next())
            if (RT.longCast(RT.get(counts, NumKeyword.invoke(s.first()))) == most)
                rank = s.first();
        return rank;
    }
    public override bool HasArity(int n)
    {
        return n == 2;
    }
}
