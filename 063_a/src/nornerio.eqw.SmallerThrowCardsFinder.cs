/// <summary>
/// Returns the cards in a throw that the other players could beat, or nil. State is destructured
/// for main-suit and player-cards and the throw for pos and cards, and the hand at pos is dropped
/// from player-cards. If any remaining non-empty hand has unknown cards per has-unknown-cards?, the
/// answer is nil. Otherwise SuitCardCounter counts main-suit cards in each other hand. When every
/// count is zero the result is nil; when at least one is not, first-smaller-cards runs with the
/// state, the thrown cards and the other hands.
/// </summary>
public class SmallerThrowCardsFinder : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword MainSuitKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword PlayerCardsKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var ZeroVar;
    internal static clojure.lang.Var SuitCardsVar;
    internal static clojure.lang.Var FirstSmallerCardsVar;
    internal static clojure.lang.Var HasUnknownCardsVar;
    internal static clojure.lang.Var SomeVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var CountVar;
    internal static clojure.lang.Var NotEveryVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var KeepIndexedVar;
    public override object invoke(object stateArg, object throwArg)
    {
	// Map destructuring: a seq argument is read as alternating keys and values into a hash map,
	// and any other value is used directly; state keeps the map form, which the counter and
	// first-smaller-cards receive.
	object stateValue=stateArg;
	object stateIsSeq=((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(stateValue);
	object stateMap=((stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq!=null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)stateValue)):stateValue);
	object state=stateMap;
	object mainSuit=clojure.lang.RT.get(stateMap, MainSuitKey);
	object playerCards=clojure.lang.RT.get(stateMap, PlayerCardsKey);
	// The throw argument gets the same seq-to-map handling before pos and cards are read.
	object throwValue=throwArg;
	object throwIsSeq=((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(throwValue);
	object throwMap=((throwIsSeq is bool ? (bool)throwIsSeq : throwIsSeq!=null)?clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)throwValue)):throwValue);
	object pos=clojure.lang.RT.get(throwMap, PosKey);
	object cards=clojure.lang.RT.get(throwMap, CardsKey);
	// The counter holds state and the main suit, so it counts main-suit cards in whatever hand it
	// is given, not cards of the thrown suit.
	SuitCardCounter counter=new SuitCardCounter();
	counter.state=state;
	counter.Suit=mainSuit;
	clojure.lang.IFn countSuitCards=counter;
	clojure.lang.IFn keepIndexed=((clojure.lang.IFn)KeepIndexedVar.getRawRoot());
	PositionFilter positionFilter=new PositionFilter();
	positionFilter.pos=pos;
	// player-cards is indexed by seat; keep-indexed also drops nil hands, so later positions in
	// othersCards need not match seats. With pos 1 and hands [h0 h1 h2 h3], othersCards is (h0 h2
	// h3).
	object othersCards=keepIndexed.invoke((object)((clojure.lang.IObj)positionFilter).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 276, ColumnKey, 37, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 276, StartColumnKey, 37, EndLineKey, 276, EndColumnKey, 77})})), playerCards);
	// filter seq removes empty hands first, so an empty hand never reaches has-unknown-cards?;
	// some yields the first truthy result or nil.
	object anyUnknown=((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(HasUnknownCardsVar.getRawRoot(), ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(SeqVar.getRawRoot(), othersCards));
	object result;
	// Any unknown cards end the search with nil before suit counts are taken.
	if(!(anyUnknown is bool ? (bool)anyUnknown : anyUnknown!=null))
	{
	    // not-every? zero? is true when at least one hand holds a main-suit card; counts (0 2 0)
	    // go on to first-smaller-cards, while (0 0 0) or an empty othersCards give nil.
	    object notAllEmpty=((clojure.lang.IFn)NotEveryVar.getRawRoot()).invoke(ZeroVar.getRawRoot(), (object)((clojure.lang.IFn)MapVar.getRawRoot()).invoke((object)countSuitCards, othersCards));
	    // The full othersCards, empty hands included, becomes the others-hand-cards argument.
	    result=((notAllEmpty is bool ? (bool)notAllEmpty : notAllEmpty!=null)?((object)((clojure.lang.IFn)FirstSmallerCardsVar.getRawRoot()).invoke(state, cards, othersCards)):null);
	}
	else
	{
	    result=null;
	}
	return result;
    }
    public override bool HasArity(int arity)
    {
	if(arity!=2)
	return false;
	return true;
    }
    static SmallerThrowCardsFinder()
    {
	StartLineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-line"));
	SourceSpanKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "source-span"));
	MainSuitKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "main-suit"));
	EndColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-column"));
	PosKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "pos"));
	ColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "column"));
	PlayerCardsKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "player-cards"));
	LineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "line"));
	CardsKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "cards"));
	EndLineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-line"));
	StartColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-column"));
	ZeroVar=(clojure.lang.RT.@var("clojure.core", "zero?"));
	SuitCardsVar=(clojure.lang.RT.@var("nornerio.eqw.core", "suit-cards"));
	FirstSmallerCardsVar=(clojure.lang.RT.@var("nornerio.eqw.playing", "first-smaller-cards"));
	HasUnknownCardsVar=(clojure.lang.RT.@var("nornerio.eqw.core", "has-unknown-cards?"));
	SomeVar=(clojure.lang.RT.@var("clojure.core", "some"));
	SeqVar=(clojure.lang.RT.@var("clojure.core", "seq"));
	MapVar=(clojure.lang.RT.@var("clojure.core", "map"));
	FilterVar=(clojure.lang.RT.@var("clojure.core", "filter"));
	CountVar=(clojure.lang.RT.@var("clojure.core", "count"));
	NotEveryVar=(clojure.lang.RT.@var("clojure.core", "not-every?"));
	EqualsVar=(clojure.lang.RT.@var("clojure.core", "="));
	IsSeqVar=(clojure.lang.RT.@var("clojure.core", "seq?"));
	KeepIndexedVar=(clojure.lang.RT.@var("clojure.core", "keep-indexed"));
    }
}
