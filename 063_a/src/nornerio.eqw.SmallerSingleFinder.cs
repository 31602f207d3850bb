/// <summary>
/// Looks for a single that another player can undercut. Each other hand is first reduced to its
/// lowest rank. The singles are then ordered by rank ascending, and FirstUnbeatableCardCheck is
/// applied to each in turn. The first single whose rank is above at least one of those lowest ranks
/// comes back as a one-element vector. The result is nil when no single qualifies.
/// </summary>
public class SmallerSingleFinder : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var SortByVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var SortVar;
    internal static clojure.lang.Var SomeVar;
    internal static clojure.lang.Var MapVar;
    internal static clojure.lang.Var EveryVar;
    public override object invoke(object fCardRank, object singles, object othersHandCards)
    {
	// Three nested maps: the inner one turns each hand into its ranks, the middle one sorts each
	// rank list ascending, and the outer one takes the first of each. Hands ranked (9 4 12) and (7
	// 8) give (4 7).
	clojure.lang.IFn outerMap=((clojure.lang.IFn)MapVar.getRawRoot());
	object first=FirstVar.getRawRoot();
	clojure.lang.IFn middleMap=((clojure.lang.IFn)MapVar.getRawRoot());
	object sort=SortVar.getRawRoot();
	clojure.lang.IFn innerMap=((clojure.lang.IFn)MapVar.getRawRoot());
	MapWithFixedFunction rankMapper=new MapWithFixedFunction();
	rankMapper.Items=fCardRank;
	// The sequence is lazy and caches its values, so ranks are computed when the check first walks
	// it and reused for later singles.
	object lowestOtherRanks=outerMap.invoke(first, middleMap.invoke(sort, innerMap.invoke((object)((clojure.lang.IObj)rankMapper).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 225, ColumnKey, 36, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 225, StartColumnKey, 36, EndLineKey, 225, EndColumnKey, 81})})), othersHandCards)));
	clojure.lang.IFn some=((clojure.lang.IFn)SomeVar.getRawRoot());
	// One check instance serves every single in the some call, each compared against the same
	// lowest ranks.
	FirstUnbeatableCardCheck check=new FirstUnbeatableCardCheck();
	check.Candidate=lowestOtherRanks;
	clojure.lang.IObj checkWithMeta=((clojure.lang.IObj)check).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 230, ColumnKey, 17, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 230, StartColumnKey, 17, EndLineKey, 232, EndColumnKey, 28})}));
	clojure.lang.IFn sortBy=((clojure.lang.IFn)SortByVar.getRawRoot());
	object firstKey=FirstVar.getRawRoot();
	clojure.lang.IFn pairMap=((clojure.lang.IFn)MapVar.getRawRoot());
	// Singles become [rank card] pairs and sort-by first orders them ascending, ties keeping input
	// order; some stops at the first non-nil vector. With singles ranked 10 and 3 and lowest ranks
	// (4 7), rank 3 is below both and gives nil, then rank 10 exceeds 4, so that card is returned.
	KeyedCardPair keyedPair=new KeyedCardPair();
	keyedPair.KeySelector=fCardRank;
	return some.invoke((object)checkWithMeta, (object)sortBy.invoke(firstKey, pairMap.invoke((object)((clojure.lang.IObj)keyedPair).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 228, ColumnKey, 16, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 228, StartColumnKey, 16, EndLineKey, 228, EndColumnKey, 52})})), singles)));
    }
    public override bool HasArity(int arity)
    {
	if(arity!=3)
	return false;
	return true;
    }
    static SmallerSingleFinder()
    {
	StartLineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-line"));
	SourceSpanKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "source-span"));
	EndColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-column"));
	ColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "column"));
	LineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "line"));
	EndLineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-line"));
	StartColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-column"));
	NthVar=(clojure.lang.RT.@var("clojure.core", "nth"));
	SortByVar=(clojure.lang.RT.@var("clojure.core", "sort-by"));
	FirstVar=(clojure.lang.RT.@var("clojure.core", "first"));
	SortVar=(clojure.lang.RT.@var("clojure.core", "sort"));
	SomeVar=(clojure.lang.RT.@var("clojure.core", "some"));
	MapVar=(clojure.lang.RT.@var("clojure.core", "map"));
	EveryVar=(clojure.lang.RT.@var("clojure.core", "every?"));
    }
}
