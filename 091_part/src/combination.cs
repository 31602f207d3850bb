/*
 * Builds poker hand candidates from card maps with :num and :suit keys. It wires small function
 * objects around vars of the combination, onmap and rank namespaces, reading each var with
 * getRawRoot at call time. Cards are grouped by reduce steps into maps keyed by :num or :suit, and
 * the groups are then filtered and expanded into every qualifying choice. Those choices are
 * same-num sets, straights and any five cards of a suit. Straights are sliding windows of
 * rank-sorted groups whose span fits, expanded into one card per group. Objects with an instance
 * field (Count, MinCount, Target, coll, Fallback) are built fresh by their caller and must have
 * that field set before they are invoked.
 */
using clojure.lang;


/// <summary>
/// Orders two cards by their :suit values alone; the two-argument form supplies a SuitRankCompare,
/// the three-argument form takes any comparator.
/// </summary>
public class CompareBySuit : AFunction
{
    internal static Keyword SuitKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var CompareRankVar;
    internal static Var SuitMapPokerVar;
    static CompareBySuit()
    {
        SuitKey = Keyword.intern(null, "suit");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        CompareRankVar = RT.var("norsavel.poker-utils.combination.rank", "compare");
        SuitMapPokerVar = RT.var("norsavel.poker-utils.combination.rank", "suit-map-poker");
    }
    public CompareBySuit()
    {
    }

    /// <summary>
    /// By the suits' poker ranks, suit-map-poker.
    /// </summary>
    public override object invoke(object card1, object card2)
    {
        // A new comparator is built on each call and passed to the three-argument overload through
        // IFn, so both forms share one comparison path.
        SuitRankCompare comparator = new SuitRankCompare();
        return ((IFn)this).invoke(card1, card2, comparator);
    }

    /// <summary>
    /// The comparator must be callable with two suit values; its return value is passed back
    /// unchanged, so the caller sees its sign convention directly.
    /// </summary>
    public override object invoke(object card1, object card2, object comparator)
    {
        // Compares only the :suit values of the two cards, using the comparator passed in.
        return ((IFn)comparator).invoke(((IFn)SuitKey).invoke(card1), ((IFn)SuitKey).invoke(card2));
    }

    /// <summary>
    /// Accepts only 2 or 3 arguments; the invoke overloads not overridden here fall back to
    /// AFunction's, which raise an arity error.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2 && arity != 3)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Comparator for cards: by num first, and by suit only when the nums tie.
/// </summary>
public class CompareCardsByNumThenSuit : AFunction
{
    internal static Var CompareCardsNumVar;
    internal static Var CompareCardsSuitVar;
    static CompareCardsByNumThenSuit()
    {
        CompareCardsNumVar = RT.var("norsavel.poker-utils.combination", "compare-cards-num");
        CompareCardsSuitVar = RT.var("norsavel.poker-utils.combination", "compare-cards-suit");
    }
    public CompareCardsByNumThenSuit()
    {
    }

    public override object invoke(object card1, object card2)
    {
        // The var is read with getRawRoot on each call, so a redefinition of compare-cards-num is
        // seen without rebuilding this object.
        object numComparison = ((IFn)CompareCardsNumVar.getRawRoot()).invoke(card1, card2);
        // A zero num result means a tie, and only then is the suit comparison run; two cards of
        // the same num get their order from compare-cards-suit, while any nonzero num result is
        // returned as it is.
        return Numbers.isZero(numComparison) ? ((IFn)CompareCardsSuitVar.getRawRoot()).invoke(card1, card2) : numComparison;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Builds a sorted set of cards ordered by compare-poker-cards.
/// </summary>
public class SortedPokerCards : AFunction
{
    internal static Var SortedSetByVar;
    internal static Var ApplyVar;
    internal static Var ComparePokerCardsVar;
    static SortedPokerCards()
    {
        SortedSetByVar = RT.var("clojure.core", "sorted-set-by");
        ApplyVar = RT.var("clojure.core", "apply");
        ComparePokerCardsVar = RT.var("norsavel.poker-utils.combination", "compare-poker-cards");
    }
    public SortedPokerCards()
    {
    }

    public override object invoke(object cards)
    {
        // apply spreads the card sequence into sorted-set-by's arguments; a card the comparator
        // rates 0 against one already in the set is kept only once, and empty cards give an empty
        // sorted set.
        return ((IFn)ApplyVar.getRawRoot()).invoke(SortedSetByVar.getRawRoot(), ComparePokerCardsVar.getRawRoot(), cards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Turns Count copies of one num into an onmap through onmap-of.
/// </summary>
public class RepeatOnmap : AFunction
{
    internal static Var OnmapOfVar;
    internal static Var RepeatVar;
    /// <summary>
    /// Must be set by the creator before invoke; MapNumsMore sets it to its n.
    /// </summary>
    internal object Count;
    static RepeatOnmap()
    {
        OnmapOfVar = RT.var("norsavel.poker-utils.combination", "onmap-of");
        RepeatVar = RT.var("clojure.core", "repeat");
    }
    public RepeatOnmap()
    {
    }


    public override object invoke(object num)
    {
        // For Count 3 and a num x, onmap-of receives the sequence (x x x).
        return ((IFn)OnmapOfVar.getRawRoot()).invoke(((IFn)RepeatVar.getRawRoot()).invoke(this.Count, num));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Maps each num returned by nums-more for om and n to an onmap of n copies of that num.
/// </summary>
public class MapNumsMore : AFunction
{
    internal static Var OnmapOfVar;
    internal static Var RepeatVar;
    internal static Var MapVar;
    internal static Var NumsMoreVar;
    static MapNumsMore()
    {
        OnmapOfVar = RT.var("norsavel.poker-utils.combination", "onmap-of");
        RepeatVar = RT.var("clojure.core", "repeat");
        MapVar = RT.var("clojure.core", "map");
        NumsMoreVar = RT.var("norsavel.poker-utils.combination.onmap", "nums-more");
    }
    public MapNumsMore()
    {
    }


    public override object invoke(object n, object om)
    {
        IFn mapFn = (IFn)MapVar.getRawRoot();
        // A new RepeatOnmap per call carries this call's n, so calls with different n share no
        // state.
        RepeatOnmap repeatOnmap = new RepeatOnmap();
        repeatOnmap.Count = n;
        // map is lazy, so onmap-of runs only as the result is consumed, and the RepeatOnmap built
        // here stays referenced until then.
        return mapFn.invoke(repeatOnmap, ((IFn)NumsMoreVar.getRawRoot()).invoke(om, n));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Round trip: the cards become an onmap, transform reshapes it, and onmaps-&gt;cards turns the
/// result back into cards with the original cards passed alongside.
/// </summary>
public class TransformCardsOnmaps : AFunction
{
    internal static Var OnmapsToCardsVar;
    internal static Var CardsToOnmapVar;
    static TransformCardsOnmaps()
    {
        OnmapsToCardsVar = RT.var("norsavel.poker-utils.combination", "onmaps->cards");
        CardsToOnmapVar = RT.var("norsavel.poker-utils.combination", "cards->onmap");
    }
    public TransformCardsOnmaps()
    {
    }

    public override object invoke(object transform, object cards)
    {
        // transform is called with exactly one argument, the onmap from cards->onmap.
        return ((IFn)OnmapsToCardsVar.getRawRoot()).invoke(((IFn)transform).invoke(((IFn)CardsToOnmapVar.getRawRoot()).invoke(cards)), cards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Calls vec-any-n on one collection with a fixed Count.
/// </summary>
public class VecAnyN : AFunction
{
    internal static Var VecAnyNVar;
    /// <summary>
    /// Must be set before invoke; CardGroupReducer sets it to its n.
    /// </summary>
    internal object Count;
    static VecAnyN()
    {
        VecAnyNVar = RT.var("norsavel.poker-utils.combination.onmap", "vec-any-n");
    }
    public VecAnyN()
    {
    }



    /// <summary>
    /// CardGroupReducer passes each card group from its num map here, not an onmap, so vec-any-n
    /// receives a list of cards and n.
    /// </summary>
    public override object invoke(object onmap)
    {
        return ((IFn)VecAnyNVar.getRawRoot()).invoke(onmap, Count);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Predicate: the collection has at least MinCount items.
/// </summary>
public class CountAtLeast : AFunction, Magic.Function<bool, object>
{
    internal static Var CountVar;
    /// <summary>
    /// Must be set before use; CardGroupReducer sets it to n.
    /// </summary>
    internal object MinCount;
    static CountAtLeast()
    {
        CountVar = RT.var("clojure.core", "count");
    }
    public CountAtLeast()
    {
    }

    public bool invokeTyped(object coll)
    {
        // RT.count's int is widened to long before Numbers.gte compares it with MinCount; a group
        // of 3 cards gives true for MinCount 2 and false for MinCount 4, and an empty collection
        // passes only for MinCount 0 or less.
        return Numbers.gte((long)RT.count(coll), MinCount);
    }
    public override object invoke(object coll)
    {
        // The object form boxes the bool as Magic.Constants.True or False so filter gets a boolean
        // value.
        return invokeTyped(coll) ? Magic.Constants.True : Magic.Constants.False;
    }
    

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Reduce step that files a card under its :num in the accumulating map.
/// </summary>
public class TallyNumOfCard : AFunction
{
    internal static Keyword NumKey;
    internal static Var UpdateVar;
    internal static Var ConjVar;
    static TallyNumOfCard()
    {
        NumKey = Keyword.intern(null, "num");
        UpdateVar = RT.var("clojure.core", "update");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public TallyNumOfCard()
    {
    }

    public override object invoke(object result, object card)
    {
        // When the num key is absent, update calls conj on nil, which yields a one-card list;
        // later cards go onto the front, so cards c1 then c2 of num x give {x (c2 c1)}, reversing
        // input order.
        return ((IFn)UpdateVar.getRawRoot()).invoke(result, ((IFn)NumKey).invoke(card), ConjVar.getRawRoot(), card);
    }

    /// <summary>
    /// Accepts only 2 arguments, the accumulator and one card, as reduce supplies them.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

public class CardGroupReducer : AFunction
{
    internal static Keyword NumKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var MapcatVar;
    internal static Var VecAnyNVar;
    internal static Var CountVar;
    internal static Var FilterVar;
    internal static Var ValsVar;
    internal static Var UpdateVar;
    internal static Var ReduceVar;
    internal static Var ConjVar;
    static CardGroupReducer()
    {
        NumKey = Keyword.intern(null, "num");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        MapcatVar = RT.var("clojure.core", "mapcat");
        VecAnyNVar = RT.var("norsavel.poker-utils.combination.onmap", "vec-any-n");
        CountVar = RT.var("clojure.core", "count");
        FilterVar = RT.var("clojure.core", "filter");
        ValsVar = RT.var("clojure.core", "vals");
        UpdateVar = RT.var("clojure.core", "update");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public CardGroupReducer()
    {
    }

    /// <summary>
    /// Every choice of n cards of one num: the cards grouped by num, the groups holding at least n,
    /// any n of each.
    /// </summary>
    public override object invoke(object n, object cards)
    {
        // Both helpers carry this call's n: atLeast drops groups with fewer than n cards, and anyN
        // draws n cards from each remaining group.
        CountAtLeast atLeast = new CountAtLeast();
        atLeast.MinCount = n;
        VecAnyN anyN = new VecAnyN();
        anyN.Count = n;
        // The groups are the vals of the num map, so they come in the map's iteration order, not
        // card or rank order, and each holds its cards in reverse input order.
        object groups = ((IFn)ValsVar.getRawRoot()).invoke(((IFn)ReduceVar.getRawRoot()).invoke(new TallyNumOfCardCopy(), PersistentArrayMap.EMPTY, cards));
        // With n 2 and nums x, x, x, y, the groups are (x x x) and (y); only the first passes the
        // filter, and vec-any-n picks 2 of its 3 cards. Empty cards give nil vals and an empty
        // result.
        return ((IFn)MapcatVar.getRawRoot()).invoke(anyN, ((IFn)FilterVar.getRawRoot()).invoke(atLeast, groups));
    }

   

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Runs n-m with Count for both of its number arguments, drops duplicate results with set and
/// returns them as a vector.
/// </summary>
public class NmSetVec : AFunction
{
    internal static Var SetVar;
    internal static Var VecVar;
    internal static Var NmVar;
    /// <summary>
    /// Must be set before invoke; InvokeNmOnmaps sets it to its n.
    /// </summary>
    internal object Count;
    static NmSetVec()
    {
        SetVar = RT.var("clojure.core", "set");
        VecVar = RT.var("clojure.core", "vec");
        NmVar = RT.var("norsavel.poker-utils.combination.onmap", "n-m");
    }
    public NmSetVec()
    {
    }



    public override object invoke(object onmap)
    {
        // set removes equal results but also discards n-m's order, so the vector follows the set's
        // iteration order.
        return ((IFn)VecVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(((IFn)NmVar.getRawRoot()).invoke(onmap, Count, Count)));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Hands invoke-onmaps an NmSetVec for n together with the cards.
/// </summary>
public class InvokeNmOnmaps : AFunction
{
    internal static Var SetVar;
    internal static Var VecVar;
    internal static Var NmVar;
    internal static Var InvokeOnmapsVar;
    static InvokeNmOnmaps()
    {
        SetVar = RT.var("clojure.core", "set");
        VecVar = RT.var("clojure.core", "vec");
        NmVar = RT.var("norsavel.poker-utils.combination.onmap", "n-m");
        InvokeOnmapsVar = RT.var("norsavel.poker-utils.combination", "invoke-onmaps");
    }
    public InvokeNmOnmaps()
    {
    }

    public override object invoke(object n, object cards)
    {
        IFn invokeOnmaps = (IFn)InvokeOnmapsVar.getRawRoot();
        // A new NmSetVec per call keeps each call's n separate.
        NmSetVec nmSetVec = new NmSetVec();
        nmSetVec.Count = n;
        return invokeOnmaps.invoke(nmSetVec, cards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Same reduce step as TallyNumOfCard: cards are filed under :num in lists that hold them in
/// reverse input order; CardGroupReducer uses this class.
/// </summary>
public class TallyNumOfCardCopy : AFunction
{
    internal static Keyword NumKey;
    internal static Var UpdateVar;
    internal static Var ConjVar;
    static TallyNumOfCardCopy()
    {
        NumKey = Keyword.intern(null, "num");
        UpdateVar = RT.var("clojure.core", "update");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public TallyNumOfCardCopy()
    {
    }

    public override object invoke(object result, object card)
    {
        return ((IFn)UpdateVar.getRawRoot()).invoke(result, ((IFn)NumKey).invoke(card), ConjVar.getRawRoot(), card);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Tests whether a [num cards] entry has :a as its num; SortRankGroups uses it to pick out the ace
/// group.
/// </summary>
public class FirstIsKeyA : AFunction
{
    internal static Keyword AKey;
    internal static Var EqualVar;
    internal static Var FirstVar;
    static FirstIsKeyA()
    {
        AKey = Keyword.intern(null, "a");
        EqualVar = RT.var("clojure.core", "=");
        FirstVar = RT.var("clojure.core", "first");
    }
    public FirstIsKeyA()
    {
    }

    public override object invoke(object entry)
    {
        // first of a map entry is its key, and = returns a boolean, which filter reads as its
        // test.
        return ((IFn)EqualVar.getRawRoot()).invoke(AKey, ((IFn)FirstVar.getRawRoot()).invoke(entry));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Adds one value to the stored Target with conj; Target must be set before invoke.
/// </summary>
public class ConjWith : AFunction
{
    internal static Var ConjVar;
    internal object Target;
    static ConjWith()
    {
        ConjVar = RT.var("clojure.core", "conj");
    }
    public ConjWith()
    {
    }



    public override object invoke(object y)
    {
        // conj appends to a vector and prepends to a list; ReduceMapcatSecond's choices start from
        // an empty vector, so each new card goes last.
        return ((IFn)ConjVar.getRawRoot()).invoke(Target, y);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class MapToSetCards : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var MapVar;
    internal static Var ConjVar;
    /// <summary>
    /// The cards of the group being added; MapcatMapConj sets it before use.
    /// </summary>
    internal object coll;
    static MapToSetCards()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        MapVar = RT.var("clojure.core", "map");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public MapToSetCards()
    {
    }

    /// <summary>
    /// A partial choice extended by each card of coll in turn.
    /// </summary>
    public override object invoke(object chosen)
    {
        // One ConjWith per partial choice; for chosen [c1] and coll (d1 d2) the result is ([c1 d1]
        // [c1 d2]).
        ConjWith conj = new ConjWith();
        conj.Target = chosen;
        return ((IFn)MapVar.getRawRoot()).invoke(conj, coll);
    }

   

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class MapcatMapConj : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var MapcatVar;
    internal static Var MapVar;
    internal static Var ConjVar;
    static MapcatMapConj()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        MapcatVar = RT.var("clojure.core", "mapcat");
        MapVar = RT.var("clojure.core", "map");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public MapcatMapConj()
    {
    }

    /// <summary>
    /// Reduce step of the product: every partial choice extended by every card of the next group.
    /// </summary>
    public override object invoke(object choices, object cards)
    {
        // extend holds this group's cards, and mapcat concatenates every choice's extensions, so
        // the result count is choices times cards. Choices ([]) with cards (c1 c2) give ([c1]
        // [c2]), and a following group (d1) then gives ([c1 d1] [c2 d1]).
        MapToSetCards extend = new MapToSetCards();
        extend.coll = cards;
        // An empty cards group maps each choice to nothing, so the whole product becomes empty
        // from that step on.
        return ((IFn)MapcatVar.getRawRoot()).invoke(extend, choices);
    }

   

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

public class ReduceMapcatSecond : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var MapcatVar;
    internal static Var MapVar;
    internal static Var ReduceVar;
    internal static Var ConjVar;
    internal static Var SecondVar;
    static ReduceMapcatSecond()
    {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        MapcatVar = RT.var("clojure.core", "mapcat");
        MapVar = RT.var("clojure.core", "map");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConjVar = RT.var("clojure.core", "conj");
        SecondVar = RT.var("clojure.core", "second");
    }
    public ReduceMapcatSecond()
    {
    }

    /// <summary>
    /// From a run of [num cards] groups, every choice of one card per group.
    /// </summary>
    public override object invoke(object groups)
    {
        // The seed [[]] holds one empty choice, so the first group yields one single-card choice
        // per card; an empty seed would leave nothing to extend. map second strips the nums from
        // the [num cards] entries, and no groups leave the seed [[]] as the result.
        return ((IFn)ReduceVar.getRawRoot()).invoke(new MapcatMapConj(), RT.vector(PersistentVector.EMPTY), ((IFn)MapVar.getRawRoot()).invoke(SecondVar.getRawRoot(), groups));
    }

   

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Filter test for a window of n rank-sorted [num cards] entries: true when the ranks of its first
/// and last nums lie n-1 apart, with a second test for a window led by the ace group.
/// </summary>
public class StraightGapLength : AFunction
{
    internal static Keyword TwoKey;
    internal static Keyword AKey;
    internal static Var EqualVar;
    internal static Var LastVar;
    internal static Var MinusVar;
    internal static Var DecVar;
    internal static Var FfirstVar;
    internal static Var NumMapPokerVar;
    internal static Var SecondVar;
    internal static Var FirstVar;
    /// <summary>
    /// Count is the window length n and Fallback the a-low option; SortRankGroups sets both before
    /// use.
    /// </summary>
    internal object Count;
    internal object Fallback;
    static StraightGapLength()
    {
        TwoKey = Keyword.intern(null, "2");
        AKey = Keyword.intern(null, "a");
        EqualVar = RT.var("clojure.core", "=");
        LastVar = RT.var("clojure.core", "last");
        MinusVar = RT.var("clojure.core", "-");
        DecVar = RT.var("clojure.core", "dec");
        FfirstVar = RT.var("clojure.core", "ffirst");
        NumMapPokerVar = RT.var("norsavel.poker-utils.combination.rank", "num-map-poker");
        SecondVar = RT.var("clojure.core", "second");
        FirstVar = RT.var("clojure.core", "first");
    }
    public StraightGapLength()
    {
    }




    public override object invoke(object groups)
    {
        // With distinct nums sorted by rank, a span of n-1 across n groups means the ranks follow
        // on with no gap; for n 5, num-map-poker of the last num minus that of the first must
        // equal 4.
        object exactGap = ((IFn)EqualVar.getRawRoot()).invoke(((IFn)DecVar.getRawRoot()).invoke(this.Count), ((IFn)MinusVar.getRawRoot()).invoke(((IFn)NumMapPokerVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(((IFn)LastVar.getRawRoot()).invoke(groups))), ((IFn)NumMapPokerVar.getRawRoot()).invoke(((IFn)FfirstVar.getRawRoot()).invoke(groups))));
        object exactGapTest = exactGap;
        object result;
        // Clojure truthiness: false and nil fail, and any other value passes; each branch below
        // uses the same test.
        if (!(exactGap is bool ? (bool)exactGapTest : exactGapTest != null))
        {
            object fallback = this.Fallback;
            object fallbackTest = fallback;
            // Without a-low, a failed span test ends here and the falsy Fallback value itself is
            // returned.
            if (!(fallback is bool ? (bool)fallbackTest : fallbackTest != null))
            {
                result = fallback;
            }
            else
            {
                // With a-low, a window that failed the span test can still pass, but only if its
                // first num is :a.
                object aceFirst = ((IFn)EqualVar.getRawRoot()).invoke(AKey, ((IFn)FfirstVar.getRawRoot()).invoke(groups));
                object aceFirstTest = aceFirst;
                if (!(aceFirst is bool ? (bool)aceFirstTest : aceFirstTest != null))
                {
                    // A window not led by :a returns the false produced by =.
                    result = aceFirst;
                }
                else
                {
                    object twoSecond = ((IFn)EqualVar.getRawRoot()).invoke(TwoKey, ((IFn)FirstVar.getRawRoot()).invoke(((IFn)SecondVar.getRawRoot()).invoke(groups)));
                    object twoSecondTest = twoSecond;
                    // The span is measured from the second group, leaving the leading ace out. The
                    // second num must be :2, and the last num's rank minus that of :2 must equal
                    // n-2, which is 3 for n 5. Otherwise the false from the :2 test is returned.
                    result = (twoSecond is bool ? (bool)twoSecondTest : twoSecondTest != null) ? ((IFn)EqualVar.getRawRoot()).invoke(((IFn)MinusVar.getRawRoot()).invoke((object)this.Count, 2L), ((IFn)MinusVar.getRawRoot()).invoke(((IFn)NumMapPokerVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(((IFn)LastVar.getRawRoot()).invoke(groups))), ((IFn)NumMapPokerVar.getRawRoot()).invoke(((IFn)FirstVar.getRawRoot()).invoke(((IFn)SecondVar.getRawRoot()).invoke(groups))))) : twoSecond;
                }
            }
        }
        else
        {
            result = exactGap;
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class SortRankGroups : AFunction
{
    internal static Keyword NumKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword TwoKey;
    internal static Keyword StartColumnKey;
    internal static Keyword AKey;
    internal static Var MapcatVar;
    internal static Var EqualVar;
    internal static Var SortByVar;
    internal static Var LastVar;
    internal static Var MinusVar;
    internal static Var FilterVar;
    internal static Var CompareRankVar;
    internal static Var DecVar;
    internal static Var FfirstVar;
    internal static Var UpdateVar;
    internal static Var MapVar;
    internal static Var ConcatVar;
    internal static Var ReduceVar;
    internal static Var ConjVar;
    internal static Var PartitionVar;
    internal static Var NumMapPokerVar;
    internal static Var SecondVar;
    internal static Var FirstVar;
    static SortRankGroups()
    {
        NumKey = Keyword.intern(null, "num");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        TwoKey = Keyword.intern(null, "2");
        StartColumnKey = Keyword.intern(null, "start-column");
        AKey = Keyword.intern(null, "a");
        MapcatVar = RT.var("clojure.core", "mapcat");
        EqualVar = RT.var("clojure.core", "=");
        SortByVar = RT.var("clojure.core", "sort-by");
        LastVar = RT.var("clojure.core", "last");
        MinusVar = RT.var("clojure.core", "-");
        FilterVar = RT.var("clojure.core", "filter");
        CompareRankVar = RT.var("norsavel.poker-utils.combination.rank", "compare");
        DecVar = RT.var("clojure.core", "dec");
        FfirstVar = RT.var("clojure.core", "ffirst");
        UpdateVar = RT.var("clojure.core", "update");
        MapVar = RT.var("clojure.core", "map");
        ConcatVar = RT.var("clojure.core", "concat");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConjVar = RT.var("clojure.core", "conj");
        PartitionVar = RT.var("clojure.core", "partition");
        NumMapPokerVar = RT.var("norsavel.poker-utils.combination.rank", "num-map-poker");
        SecondVar = RT.var("clojure.core", "second");
        FirstVar = RT.var("clojure.core", "first");
    }
    public SortRankGroups()
    {
    }

    /// <summary>
    /// Every straight of n cards: the cards grouped by num and sorted by poker rank (with a-low
    /// also an ace group in front), each run of n groups whose ranks follow on, one card per group.
    /// </summary>
    public override object invoke(object n, object cards, object aLow)
    {
        // sort-by first sorts the num map's [num cards] entries by their nums with compare from
        // the rank namespace; no cards give an empty sequence.
        object groups = ((IFn)SortByVar.getRawRoot()).invoke(FirstVar.getRawRoot(), CompareRankVar.getRawRoot(), ((IFn)ReduceVar.getRawRoot()).invoke(new TallyNumOfCard(), PersistentArrayMap.EMPTY, cards));
        if (RT.booleanCast(aLow))
        {
            // Map keys are unique, so the filter keeps at most one entry: an ace group, if
            // present, then appears twice, in front and at its sorted place, and without an ace
            // nothing is added.
            groups = ((IFn)ConcatVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(new FirstIsKeyA(), groups), groups);
        }
        // follows needs n and aLow for its span test; a new one per call keeps them separate
        // between calls.
        StraightGapLength follows = new StraightGapLength();
        follows.Count = n;
        follows.Fallback = aLow;
        // partition with step 1 slides a window one group at a time and drops any window shorter
        // than n, so 6 groups with n 5 give 2 windows and fewer than n give none. Each passing
        // window expands to every one-card-per-group choice, so groups holding 2, 1, 1, 1, 1 cards
        // yield 2 straights.
        return ((IFn)MapcatVar.getRawRoot()).invoke(new ReduceMapcatSecond(), ((IFn)FilterVar.getRawRoot()).invoke(follows, ((IFn)PartitionVar.getRawRoot()).invoke(n, 1L, groups)));
    }

   

    /// <summary>
    /// Accepts exactly 3 arguments: n, the cards and the a-low option.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Straights of exactly 5 cards through straights-n; the one-argument form passes false as the
/// option.
/// </summary>
public class FiveCardStraights : AFunction
{
    internal static Var StraightsNVar;
    static FiveCardStraights()
    {
        StraightsNVar = RT.var("norsavel.poker-utils.combination", "straights-n");
    }
    public FiveCardStraights()
    {
    }



    public override object invoke(object cards)
    {
        return ((IFn)this).invoke(cards, Magic.Constants.False);
    }

    public override object invoke(object cards, object option)
    {
        return ((IFn)StraightsNVar.getRawRoot()).invoke(5L, cards, option);
    }

    /// <summary>
    /// Accepts 1 or 2 arguments, matching the two invoke overloads above.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1 && arity != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// vec-any-n with a fixed count of 5; ReverseSuitGroups applies it to each suit group.
/// </summary>
public class VecAnyFive : AFunction
{
    internal static Var VecAnyNVar;
    static VecAnyFive()
    {
        VecAnyNVar = RT.var("norsavel.poker-utils.combination.onmap", "vec-any-n");
    }
    public VecAnyFive()
    {
    }



    public override object invoke(object onmap)
    {
        return ((IFn)VecAnyNVar.getRawRoot()).invoke(onmap, 5L);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Same grouping step as TallyNumOfCard but keyed by :suit, so each suit's list holds its cards in
/// reverse input order.
/// </summary>
public class TallySuitOfCard : AFunction
{
    internal static Keyword SuitKey;
    internal static Var UpdateVar;
    internal static Var ConjVar;
    static TallySuitOfCard()
    {
        SuitKey = Keyword.intern(null, "suit");
        UpdateVar = RT.var("clojure.core", "update");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public TallySuitOfCard()
    {
    }

    public override object invoke(object result, object card)
    {
        return ((IFn)UpdateVar.getRawRoot()).invoke(result, ((IFn)SuitKey).invoke(card), ConjVar.getRawRoot(), card);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
}

public class ReverseSuitGroups : AFunction
{
    internal static Keyword SuitKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Var MapcatVar;
    internal static Var VecAnyNVar;
    internal static Var ValsVar;
    internal static Var UpdateVar;
    internal static Var MapVar;
    internal static Var ReduceVar;
    internal static Var ConjVar;
    internal static Var ReverseVar;
    static ReverseSuitGroups()
    {
        SuitKey = Keyword.intern(null, "suit");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        MapcatVar = RT.var("clojure.core", "mapcat");
        VecAnyNVar = RT.var("norsavel.poker-utils.combination.onmap", "vec-any-n");
        ValsVar = RT.var("clojure.core", "vals");
        UpdateVar = RT.var("clojure.core", "update");
        MapVar = RT.var("clojure.core", "map");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConjVar = RT.var("clojure.core", "conj");
        ReverseVar = RT.var("clojure.core", "reverse");
    }
    public ReverseSuitGroups()
    {
    }

    /// <summary>
    /// Every flush: the cards grouped by suit, any 5 of each suit.
    /// </summary>
    public override object invoke(object cards)
    {
        // No cards give an empty map whose vals are nil, so the result below is empty.
        object groups = ((IFn)ValsVar.getRawRoot()).invoke(((IFn)ReduceVar.getRawRoot()).invoke(new TallySuitOfCard(), PersistentArrayMap.EMPTY, cards));
        // reverse undoes the front-first order that conj on a list gave each suit group, so
        // vec-any-five sees each suit's cards in input order; suits with fewer than 5 cards are
        // not filtered out here, and what they yield is left to vec-any-n.
        return ((IFn)MapcatVar.getRawRoot()).invoke(new VecAnyFive(), ((IFn)MapVar.getRawRoot()).invoke(ReverseVar.getRawRoot(), groups));
    }

   

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Keeps only the straights whose cards pass same-suit?.
/// </summary>
public class SameSuitStraights : AFunction
{
    internal static Var FilterVar;
    internal static Var SameSuitPredicateVar;
    internal static Var StraightsVar;
    static SameSuitStraights()
    {
        FilterVar = RT.var("clojure.core", "filter");
        SameSuitPredicateVar = RT.var("norsavel.poker-utils.combination", "same-suit?");
        StraightsVar = RT.var("norsavel.poker-utils.combination", "straights");
    }
    public SameSuitStraights()
    {
    }



    public override object invoke(object cards)
    {
        // The one-argument form passes false as the option.
        return ((IFn)this).invoke(cards, Magic.Constants.False);
    }

    public override object invoke(object cards, object option)
    {
        // The option goes to straights unchanged; filter is lazy, so same-suit? runs only as the
        // result is consumed.
        object straights = ((IFn)StraightsVar.getRawRoot()).invoke(cards, option);
        return ((IFn)FilterVar.getRawRoot()).invoke(SameSuitPredicateVar.getRawRoot(), straights);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1 && arity != 2)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Shape function that applies n-m to an onmap with 3 and 2; TripleAndPairCards hands it to
/// invoke-onmaps.
/// </summary>
public class TripleAndPairShape : AFunction
{
    internal static Var NmVar;
    static TripleAndPairShape()
    {
        NmVar = RT.var("norsavel.poker-utils.combination.onmap", "n-m");
    }
    public TripleAndPairShape()
    {
    }



    public override object invoke(object onmap)
    {
        return ((IFn)NmVar.getRawRoot()).invoke(onmap, 3L, 2L);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class TripleAndPairCards : AFunction
{
    internal static Var NmVar;
    internal static Var InvokeOnmapsVar;
    static TripleAndPairCards()
    {
        NmVar = RT.var("norsavel.poker-utils.combination.onmap", "n-m");
        InvokeOnmapsVar = RT.var("norsavel.poker-utils.combination", "invoke-onmaps");
    }
    public TripleAndPairCards()
    {
    }

    public override object invoke(object cards)
    {
        // The shape object holds no state, so a new one per call changes nothing between calls.
        return ((IFn)InvokeOnmapsVar.getRawRoot()).invoke(new TripleAndPairShape(), cards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Shape function that applies n-any-m to an onmap with 4 and 1; FourOfAKindCards hands it to
/// invoke-onmaps.
/// </summary>
public class FourOfAKindShape : AFunction
{
    internal static Var NAnyMVar;
    static FourOfAKindShape()
    {
        NAnyMVar = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
    }
    public FourOfAKindShape()
    {
    }



    public override object invoke(object onmap)
    {
        return ((IFn)NAnyMVar.getRawRoot()).invoke(onmap, 4L, 1L);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class FourOfAKindCards : AFunction
{
    internal static Var NAnyMVar;
    internal static Var InvokeOnmapsVar;
    static FourOfAKindCards()
    {
        NAnyMVar = RT.var("norsavel.poker-utils.combination.onmap", "n-any-m");
        InvokeOnmapsVar = RT.var("norsavel.poker-utils.combination", "invoke-onmaps");
    }
    public FourOfAKindCards()
    {
    }

    public override object invoke(object cards)
    {
        // invoke-onmaps receives the stateless FourOfAKindShape and the cards unchanged.
        return ((IFn)InvokeOnmapsVar.getRawRoot()).invoke(new FourOfAKindShape(), cards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
