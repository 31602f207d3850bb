/// <summary>
/// Returns the first non-nil result of smaller-tractor, smaller-pair and smaller-single, tried in
/// that order, or nil when all three return nil. The hand is first split by group-cards-type into a
/// map keyed by :tractors, :pairs and :singles, and each search gets only its own group. Helpers
/// that need the game state are built once per call with partial, so the searches receive functions
/// that already carry state. All outside functions are reached through vars resolved in the static
/// constructor.
/// </summary>
public class FirstSmallerCardsFinder : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword TractorsKey;
    internal static clojure.lang.Keyword SinglesKey;
    internal static clojure.lang.Keyword PairsKey;
    internal static clojure.lang.Var CardRankVar;
    internal static clojure.lang.Var GroupCardsTypeVar;
    internal static clojure.lang.Var SmallerPairVar;
    internal static clojure.lang.Var BeatVar;
    internal static clojure.lang.Var CardsTypeVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var FindCardsVar;
    internal static clojure.lang.Var SmallerTractorVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var SmallerCardsVar;
    internal static clojure.lang.Var SmallerSingleVar;
    public override object invoke(object state, object cards, object othersHandCards)
    {
	// cardsTypeOf and cardRankOf fix state as their first argument, so later callers pass only
	// cards; findCardsOf then fixes cardRankOf as the first argument of find-cards.
	object cardsTypeOf=((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(CardsTypeVar.getRawRoot(), state);
	object cardRankOf=((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(CardRankVar.getRawRoot(), state);
	object findCardsOf=((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(FindCardsVar.getRawRoot(), cardRankOf);
	// beatOf fixes state and the raw cards-type function, not the state-bound cardsTypeOf, as the
	// first two arguments of beat?.
	object beatOf=((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(BeatVar.getRawRoot(), state, CardsTypeVar.getRawRoot());
	object groups=((clojure.lang.IFn)GroupCardsTypeVar.getRawRoot()).invoke(state, cards);
	object groupsIsSeq=((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(groups);
	// Map destructuring: a seq result is read as alternating keys and values into a hash map,
	// while a map or nil is used as is, and RT.get on nil yields nil for each key.
	object groupMap=((groupsIsSeq is bool ? (bool)groupsIsSeq : groupsIsSeq!=null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)groups)):groups);
	object tractors=clojure.lang.RT.get(groupMap, TractorsKey);
	object pairs=clojure.lang.RT.get(groupMap, PairsKey);
	object singles=clojure.lang.RT.get(groupMap, SinglesKey);
	// smallerCardsOf carries the three helpers as the leading arguments of smaller-cards?; it goes
	// to the tractor and pair searches only.
	object smallerCardsOf=((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(SmallerCardsVar.getRawRoot(), cardsTypeOf, findCardsOf, beatOf);
	object smallerTractor=((clojure.lang.IFn)SmallerTractorVar.getRawRoot()).invoke(smallerCardsOf, tractors, othersHandCards);
	object tractorTest=smallerTractor;
	object result;
	// Clojure truthiness: only nil and false count as a miss, so any other tractor result, even an
	// empty collection, is returned at once and the pair and single searches never run.
	if(!(tractorTest is bool ? (bool)tractorTest : tractorTest!=null))
	{
	    object smallerPair=((clojure.lang.IFn)SmallerPairVar.getRawRoot()).invoke(smallerCardsOf, cardRankOf, pairs, othersHandCards);
	    object pairTest=smallerPair;
	    // Same rule for pairs; when no pair is found, the single search result, possibly nil,
	    // becomes the answer.
	    result=((pairTest is bool ? (bool)pairTest : pairTest!=null)?smallerPair:((object)((clojure.lang.IFn)SmallerSingleVar.getRawRoot()).invoke(cardRankOf, singles, othersHandCards)));
	}
	else
	{
	    result=smallerTractor;
	}
	return result;
    }
    public override bool HasArity(int arity)
    {
	if(arity!=3)
	return false;
	return true;
    }
    /// <summary>
    /// Keywords and vars are resolved once per type; invoke reads each var with getRawRoot, so a
    /// new root binding affects later calls while thread-local bindings are ignored.
    /// </summary>
    static FirstSmallerCardsFinder()
    {
	TractorsKey=clojure.lang.Keyword.intern((string)null, "tractors");
	SinglesKey=clojure.lang.Keyword.intern((string)null, "singles");
	PairsKey=clojure.lang.Keyword.intern((string)null, "pairs");
	CardRankVar=(clojure.lang.RT.@var("nornerio.eqw.core", "card-rank"));
	GroupCardsTypeVar=(clojure.lang.RT.@var("nornerio.eqw.core", "group-cards-type"));
	SmallerPairVar=(clojure.lang.RT.@var("nornerio.eqw.playing", "smaller-pair"));
	BeatVar=(clojure.lang.RT.@var("nornerio.eqw.playing", "beat?"));
	CardsTypeVar=(clojure.lang.RT.@var("nornerio.eqw.core", "cards-type"));
	PartialVar=(clojure.lang.RT.@var("clojure.core", "partial"));
	SeqVar=(clojure.lang.RT.@var("clojure.core", "seq"));
	FindCardsVar=(clojure.lang.RT.@var("nornerio.eqw.core", "find-cards"));
	SmallerTractorVar=(clojure.lang.RT.@var("nornerio.eqw.playing", "smaller-tractor"));
	IsSeqVar=(clojure.lang.RT.@var("clojure.core", "seq?"));
	SmallerCardsVar=(clojure.lang.RT.@var("nornerio.eqw.playing", "smaller-cards?"));
	SmallerSingleVar=(clojure.lang.RT.@var("nornerio.eqw.playing", "smaller-single"));
    }
}
