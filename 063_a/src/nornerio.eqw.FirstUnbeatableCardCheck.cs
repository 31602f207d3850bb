/// <summary>
/// Predicate that SmallerSingleFinder passes to some: given a [rank card] entry, it returns a
/// one-element vector holding the card when at least one value in Candidate is lower than that
/// rank, and nil when every Candidate value is at least the rank. Candidate holds one lowest rank
/// per other hand.
/// </summary>
public class FirstUnbeatableCardCheck : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var EveryVar;
    /// <summary>
    /// Set by SmallerSingleFinder before use; every? over an empty or nil Candidate is true, so the
    /// card is then never returned.
    /// </summary>
    internal object Candidate;
    public override object invoke(object rankedCard)
    {
	object entry=rankedCard;
	// nth with a nil default yields nil for a missing position instead of throwing.
	object rank=((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 0L, (object)null);
	object card=((clojure.lang.IFn)NthVar.getRawRoot()).invoke(entry, 1L, (object)null);
	clojure.lang.IFn every=((clojure.lang.IFn)EveryVar.getRawRoot());
	RankAtMostTest rankTest=new RankAtMostTest();
	rankTest.rank=rank;
	// A fresh RankAtMostTest is built for each entry; every? stops at the first Candidate value
	// below rank. With rank 5 and Candidate (7 3), 5 <= 7 holds but 5 <= 3 fails, so [card] is
	// returned; with Candidate (7 9) the result is nil.
	object allAtLeast=every.invoke((object)((clojure.lang.IObj)((clojure.lang.IObj)rankTest)).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKey, 231, ColumnKey, 37, SourceSpanKey, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKey, 231, StartColumnKey, 37, EndLineKey, 231, EndColumnKey, 70})})), Candidate);
	return (allAtLeast is bool ? (bool)allAtLeast : allAtLeast!=null) ? null : (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{card});
    }
    public override bool HasArity(int arity)
    {
	if(arity!=1)
	return false;
	return true;
    }
    static FirstUnbeatableCardCheck()
    {
	StartLineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-line"));
	SourceSpanKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "source-span"));
	EndColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-column"));
	ColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "column"));
	LineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "line"));
	EndLineKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-line"));
	StartColumnKey=((clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-column"));
	NthVar=(clojure.lang.RT.@var("clojure.core", "nth"));
	EveryVar=(clojure.lang.RT.@var("clojure.core", "every?"));
    }
}
