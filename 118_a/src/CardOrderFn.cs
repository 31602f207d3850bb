/*
 * Builds a rank table, a map from each ordering key to its position, with main-suit keys first,
 * then a :delimiter, then bare non-main values. Options may arrive as a map or as a seq of
 * alternating keys and values; a seq is turned into a hash map first. Each constant-main-order
 * value yields a [main-suit value] key when that pair is a real deck card, followed by the bare
 * value. Each non-main-order value yields a [main-suit value] key early and a bare key after the
 * delimiter.
 */
using clojure.lang;

public class CardOrderFn : AFunction
{
	internal static Keyword SuitKey = Keyword.intern(null, "suit");

	internal static Keyword NumKey = Keyword.intern(null, "num");

	internal static Keyword StartLineKey = Keyword.intern(null, "start-line");

	internal static Keyword SourceSpanKey = Keyword.intern(null, "source-span");

	internal static Keyword MainSuitKey = Keyword.intern(null, "main-suit");

	internal static Keyword EndColumnKey = Keyword.intern(null, "end-column");

	internal static Keyword ColumnKey = Keyword.intern(null, "column");

	internal static Keyword DelimiterKey = Keyword.intern(null, "delimiter");

	internal static Keyword NonMainOrderKey = Keyword.intern(null, "non-main-order");

	internal static Keyword ConstantMainOrderKey = Keyword.intern(null, "constant-main-order");

	internal static Keyword LineKey = Keyword.intern(null, "line");

	internal static Keyword EndLineKey = Keyword.intern(null, "end-line");

	internal static Keyword StartColumnKey = Keyword.intern(null, "start-column");

	internal static Var IntoVar = RT.var("clojure.core", "into");

	internal static Var SetVar = RT.var("clojure.core", "set");

	internal static Var JuxtVar = RT.var("clojure.core", "juxt");

	internal static Var ConcatVar = RT.var("clojure.core", "concat");

	internal static Var SeqVar = RT.var("clojure.core", "seq");

	internal static Var MapVar = RT.var("clojure.core", "map");

	internal static Var VectorVar = RT.var("clojure.core", "vector");

	internal static Var SeqPredVar = RT.var("clojure.core", "seq?");

	internal static Var MapcatVar = RT.var("clojure.core", "mapcat");

	internal static Var FullDeckVar = RT.var("norsavel.poker-utils.card", "full-deck");

	internal static Var MapIndexedVar = RT.var("clojure.core", "map-indexed");

	public override object invoke(object state)
	{
		object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(state);
		// A seq argument, as in keyword-style options, is read as alternating keys and values;
		// anything else, including a map, is used as it is.
		object options = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? ((object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state as ISeq))) : state);
		object constantMainOrder = RT.get(options, ConstantMainOrderKey);
		object nonMainOrder = RT.get(options, NonMainOrderKey);
		object mainSuit = RT.get(options, MainSuitKey);
		// Set of [suit num] vectors, one per card of the full deck; ConditionalPairFn calls it as
		// a membership test.
		object deckCards = ((IFn)SetVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(((IFn)JuxtVar.getRawRoot()).invoke(SuitKey, NumKey), ((IFn)FullDeckVar.getRawRoot()).invoke()));
		IFn mapcat = (IFn)MapcatVar.getRawRoot();
		// The attached line and column metadata plays no part in the computation.
		object mainPairFn = new ConditionalPairFn
		{
			Key = mainSuit,
			Predicate = deckCards
		}.withMeta(new PersistentArrayMap(new object[6]
		{
			LineKey,
			539,
			ColumnKey,
			33,
			SourceSpanKey,
			new PersistentArrayMap(new object[8]
			{
				StartLineKey,
				539,
				StartColumnKey,
				33,
				EndLineKey,
				540,
				EndColumnKey,
				82
			})
		}));
		IFn map = (IFn)MapVar.getRawRoot();
		PrependVectorFn prependMainSuit = new PrependVectorFn
		{
			First = mainSuit
		};
		object nonMainPairs = map.invoke(prependMainSuit, nonMainOrder);
		// Example with main suit m, constant-main-order [x y] where only [m x] is a deck card, and
		// non-main-order [p q]: the keys are [m x] x y [m p] [m q] :delimiter p q.
		object orderedKeys = ((IFn)ConcatVar.getRawRoot()).invoke(mapcat.invoke(mainPairFn, constantMainOrder), nonMainPairs, RT.vector(new object[1] { DelimiterKey }), nonMainOrder);
		// map-indexed with ReversePairVectorFn turns the keys into [key index] pairs, so the
		// example gives {[m x] 0, x 1, y 2, ..., q 7}; a key that appears twice keeps its last
		// index.
		return ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapIndexedVar.getRawRoot()).invoke(new ReversePairVectorFn().withMeta(new PersistentArrayMap(new object[6]
		{
			LineKey,
			545,
			ColumnKey,
			28,
			SourceSpanKey,
			new PersistentArrayMap(new object[8]
			{
				StartLineKey,
				545,
				StartColumnKey,
				28,
				EndLineKey,
				545,
				EndColumnKey,
				51
			})
		})), orderedKeys));
	}

	public override bool HasArity(int c)
	{
		if (c != 1)
		{
			return false;
		}
		return true;
	}
}
