/*
 * Decides whether the player at pos should get a hint that they hold no main cards. It returns a
 * queue entry with :pos and zero main-count and main-pair-count, or nil. The state supplies
 * hinted-main-counts? and the hinted-no-main set, and the player's own info is taken from mainInfo
 * at index pos. The nested branches act as a short-circuit and: the first failing condition ends
 * the checks, so later tests such as contains? run only when the earlier ones pass. The entry has
 * the same keys that SelectMainFields keeps, so both kinds can share one queue.
 */
using clojure.lang;

public class HintNoMainEntry : clojure.lang.AFunction
{
    internal static Keyword MainPairCountKey;

    internal static Keyword UnknownKey;

    internal static Keyword PosKey;

    internal static Keyword MainCountKey;

    internal static Keyword HintedNoMainKey;

    internal static Keyword CountKey;

    internal static Keyword HintedMainCountsKey;

    internal static Var NthVar;

    internal static Var ContainsVar;

    internal static Var NotVar;

    internal static Var SeqVar;

    internal static Var IsSeqVar;

    static HintNoMainEntry()
    {
        MainPairCountKey = Keyword.intern((string) null, "main-pair-count");
        UnknownKey = Keyword.intern((string) null, "unknown?");
        PosKey = Keyword.intern((string) null, "pos");
        MainCountKey = Keyword.intern((string) null, "main-count");
        HintedNoMainKey = Keyword.intern((string) null, "hinted-no-main");
        CountKey = Keyword.intern((string) null, "count");
        HintedMainCountsKey = Keyword.intern((string) null, "hinted-main-counts?");
        NthVar = RT.var("clojure.core", "nth");
        ContainsVar = RT.var("clojure.core", "contains?");
        NotVar = RT.var("clojure.core", "not");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
    }

    public HintNoMainEntry()
    {
    }

    public override object invoke(object state, object mainInfo, object pos)
    {
        object stateArg = state;
        object stateIsSeq = ((IFn) (object) HintNoMainEntry.IsSeqVar.getRawRoot()).invoke(stateArg);
        // A seq state is turned into a hash map first so the keyword lookups work on it.
        object stateMap = (!(stateIsSeq is bool) ? stateIsSeq != null : (bool) stateIsSeq) ? (object) PersistentHashMap.create((ISeq) ((IFn) (object) HintNoMainEntry.SeqVar.getRawRoot()).invoke((object) (ISeq) stateArg)) : stateArg;
        // Defaults to an empty set when the key is absent, so contains? below always has a
        // collection to test.
        object hintedNoMain = RT.get(stateMap, (object) HintNoMainEntry.HintedNoMainKey, (object) PersistentHashSet.EMPTY);
        object hintedMainCounts = RT.get(stateMap, (object) HintNoMainEntry.HintedMainCountsKey);
        // nth is called without a default, so pos has to be an index that mainInfo can serve.
        object playerInfo = ((IFn) (object) HintNoMainEntry.NthVar.getRawRoot()).invoke(mainInfo, pos);
        object infoIsSeq = ((IFn) (object) HintNoMainEntry.IsSeqVar.getRawRoot()).invoke(playerInfo);
        // The player's info may also be a seq of pairs and is converted the same way as the state.
        object infoMap = (!(infoIsSeq is bool) ? infoIsSeq != null : (bool) infoIsSeq) ? (object) PersistentHashMap.create((ISeq) ((IFn) (object) HintNoMainEntry.SeqVar.getRawRoot()).invoke((object) (ISeq) playerInfo)) : playerInfo;
        object mainCount = RT.get(infoMap, (object) HintNoMainEntry.MainCountKey);
        object cardCount = RT.get(infoMap, (object) HintNoMainEntry.CountKey);
        object unknown = RT.get(infoMap, (object) HintNoMainEntry.UnknownKey);
        object hintedValue = hintedMainCounts;
        bool notHinted = !(!(hintedMainCounts is bool) ? hintedValue != null : (bool) hintedValue);
        bool shouldHint;

        // No hint is given once main counts have been hinted.
        if (!notHinted)
        {
            shouldHint = notHinted;
        }
        else
        {
            object unknownValue = unknown;
            bool known = !(!(unknown is bool) ? unknownValue != null : (bool) unknownValue);

            // No hint is given when the player's unknown? value is truthy.
            if (!known)
            {
                shouldHint = known;
            }
            else
            {
                // Only a player with zero main cards qualifies; for example, main-count 2 stops
                // here with false.
                bool noMain = Numbers.isZero(mainCount);

                if (!noMain)
                {
                    shouldHint = noMain;
                }
                else
                {
                    // The player must still hold cards, so count 0 gives no hint.
                    bool hasCards = Numbers.isPos(cardCount);

                    if (!hasCards)
                    {
                        shouldHint = hasCards;
                    }
                    else
                    {
                        // A position already in hinted-no-main is skipped, so the same player is
                        // not hinted twice.
                        object alreadyHinted = ((IFn) (object) HintNoMainEntry.ContainsVar.getRawRoot()).invoke(hintedNoMain, pos);
                        shouldHint = !(!(alreadyHinted is bool) ? alreadyHinted != null : (bool) alreadyHinted);
                    }
                }
            }
        }

        // With every condition met, for example main-count 0, count 3, unknown? absent and pos 1
        // not in hinted-no-main, the result is {:pos 1 :main-count 0 :main-pair-count 0}.
        return (object) (shouldHint ? (APersistentMap) RT.mapUniqueKeys((object) HintNoMainEntry.PosKey, pos, (object) HintNoMainEntry.MainCountKey, (object) (long) 0, (object) HintNoMainEntry.MainPairCountKey, (object) (long) 0) : (APersistentMap) null);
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
