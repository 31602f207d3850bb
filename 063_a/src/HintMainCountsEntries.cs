/*
 * Builds a vector of main-card entries for players in seat order starting at the leader, leaving
 * out the seats in aPosSet, unless main counts have already been hinted. It reads
 * hinted-main-counts? and players-num from the state and makes the seat order with ModularOffset.
 * It drops the excluded seats with remove, fetches each remaining player's info from mainInfo
 * through NthAccessor, and trims each info to pos, main-count and main-pair-count with
 * SelectMainFields. When the early checks fail, the result is nil instead of a vector.
 */
using clojure.lang;

public class HintMainCountsEntries : clojure.lang.AFunction
{
    internal static Keyword MainPairCountKey;

    internal static Keyword PosKey;

    internal static Keyword MainCountKey;

    internal static Keyword HintedMainCountsKey;

    internal static Keyword PlayersNumKey;

    internal static Var NthVar;

    internal static Var ModVar;

    internal static Var SelectKeysVar;

    internal static Var MapvVar;

    internal static Var NotVar;

    internal static Var RemoveVar;

    internal static Var SeqVar;

    internal static Var MapVar;

    internal static Var AddVar;

    internal static Var IsSeqVar;

    internal static Var RangeVar;

    static HintMainCountsEntries()
    {
        MainPairCountKey = Keyword.intern((string) null, "main-pair-count");
        PosKey = Keyword.intern((string) null, "pos");
        MainCountKey = Keyword.intern((string) null, "main-count");
        HintedMainCountsKey = Keyword.intern((string) null, "hinted-main-counts?");
        PlayersNumKey = Keyword.intern((string) null, "players-num");
        NthVar = RT.var("clojure.core", "nth");
        ModVar = RT.var("clojure.core", "mod");
        SelectKeysVar = RT.var("clojure.core", "select-keys");
        MapvVar = RT.var("clojure.core", "mapv");
        NotVar = RT.var("clojure.core", "not");
        RemoveVar = RT.var("clojure.core", "remove");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        AddVar = RT.var("clojure.core", "+");
        IsSeqVar = RT.var("clojure.core", "seq?");
        RangeVar = RT.var("clojure.core", "range");
    }

    public HintMainCountsEntries()
    {
    }

    public override object invoke(object state, object mainInfo, object aPosSet, object leaderPos)
    {
        object stateArg = state;
        object stateIsSeq = ((IFn) (object) HintMainCountsEntries.IsSeqVar.getRawRoot()).invoke(stateArg);
        // A state given as a seq of key-value pairs is turned into a hash map first, so the
        // keyword lookups below work for both maps and seqs.
        object stateMap = (!(stateIsSeq is bool) ? stateIsSeq != null : (bool) stateIsSeq) ? (object) PersistentHashMap.create((ISeq) ((IFn) (object) HintMainCountsEntries.SeqVar.getRawRoot()).invoke((object) (ISeq) stateArg)) : stateArg;
        object hintedMainCounts = RT.get(stateMap, (object) HintMainCountsEntries.HintedMainCountsKey);
        object playersNum = RT.get(stateMap, (object) HintMainCountsEntries.PlayersNumKey);
        object hintedValue = hintedMainCounts;
        bool notHinted = !(!(hintedMainCounts is bool) ? hintedValue != null : (bool) hintedValue);
        // The code goes on only when main counts are not yet hinted and aPosSet has at least one
        // element. An empty or nil aPosSet gives a nil result, and when counts are already hinted
        // proceed holds false.
        object proceed = notHinted ? (object) ((IFn) (object) HintMainCountsEntries.SeqVar.getRawRoot()).invoke(aPosSet) : (object) notHinted;
        object result;

        // Both stop cases end in nil, so a caller cannot tell "already hinted" apart from "nothing
        // excluded".
        if (!(!(proceed is bool) ? proceed != null : (bool) proceed))
        {
            result = (object) null;
        }
        else
        {
            IFn mapv = (IFn) (object) HintMainCountsEntries.MapvVar.getRawRoot();
            ModularOffset offset = new ModularOffset();

            offset.Offset = leaderPos;
            offset.Modulus = playersNum;
            // This is the seat order starting at the leader and wrapping around: leaderPos 2 and
            // players-num 4 give [2 3 0 1].
            object order = mapv.invoke((object) offset, (object) ((IFn) (object) HintMainCountsEntries.RangeVar.getRawRoot()).invoke(playersNum));
            IFn selectMapv = (IFn) (object) HintMainCountsEntries.MapvVar.getRawRoot();
            SelectMainFields selectFields = new SelectMainFields();
            IFn map = (IFn) (object) HintMainCountsEntries.MapVar.getRawRoot();
            NthAccessor nth = new NthAccessor();

            nth.Source = mainInfo;
            // aPosSet is the predicate of remove, so a seat is dropped when calling aPosSet on it
            // returns truthy, as set membership does. With aPosSet #{3}, the order above becomes
            // (2 0 1), and each remaining seat's info is then fetched by nth and reduced to three
            // keys in a vector.
            result = selectMapv.invoke((object) selectFields, (object) map.invoke((object) nth, (object) ((IFn) (object) HintMainCountsEntries.RemoveVar.getRawRoot()).invoke(aPosSet, order)));
        }

        return result;
    }

    public override bool HasArity(int arity)
    {
        // Only the four-argument call is supported, matching the single invoke overload.
        if (arity != 4)
        {
            return false;
        }

        return true;
    }
}
