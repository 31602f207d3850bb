/*
 * Defines the Clojure function objects that list the card groups a player may lead with, and binds
 * the public ones to vars in the nornerio.eqw.core namespace. all-types-cards takes a state map
 * and a hand, splits the hand per valid suit through suit-cards, and for each suit asks
 * all-first-types which play types the card order allows. It then asks find-cards for the groups
 * of each type, where singles are one-card vectors and tractors come from n-tractors. The per-suit
 * maps are merged by type. The functions reach each other only through vars read with getRawRoot
 * on every call, so each var's Define must have run before a caller reaches it.
 */
using System;
using clojure.lang;
/// <summary>
/// Three-argument function bound to n-tractors: takes a rank function, a hand and a tractor length
/// n, and returns a lazy seq of candidate tractors.
/// </summary>
public class NTractorFinder : clojure.lang.AFunction{
	/// <summary>
	/// These position keywords only build the metadata maps attached to the helper function
	/// objects; the metadata does not change any result.
	/// </summary>
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	/// <summary>
	/// The vars are resolved once in the static constructor, but their roots are read on every
	/// call, so rebinding a var later changes what this function calls.
	/// </summary>
	internal static Var KeyVar;
	internal static Var GroupByVar;
	internal static Var NthVar;
	internal static Var ConsecutiveNumsVar;
	internal static Var ChunkRestVar;
	internal static Var PairsVar;
	internal static Var SortByVar;
	internal static Var ChunkFirstVar;
	internal static Var FirstVar;
	internal static Var ChunkVar;
	internal static Var RestVar;
	internal static Var ChunkedSeqVar;
	internal static Var ChunkAppendVar;
	internal static Var IntVar;
	internal static Var SecondVar;
	internal static Var PartitionVar;
	internal static Var ReduceVar;
	internal static Var UncheckedIncVar;
	internal static Var ChunkConsVar;
	internal static Var ConcatVar;
	internal static Var SeqVar;
	internal static Var MapVar;
	internal static Var FilterVar;
	internal static Var CountVar;
	internal static Var ConsVar;
	internal static Var MapcatVar;
	internal static Var ChunkBufferVar;
	internal static Var LessThanVar;
	/// <summary>
	/// Pipeline: pair up the hand, group the pairs by the value the selector built from c gives,
	/// sort the groups by that value, slide a window of n groups along them, keep the windows
	/// ConsecutiveNumsCheck accepts, and concatenate what ConsecutiveWindowsFn yields for each kept
	/// window.
	/// </summary>
	public override object invoke(object c, object cards, object n) {
		FirstElementSelector v1 = new FirstElementSelector();
		v1.Selector = c;
		// The selector is wrapped with withMeta, which gives back a copy carrying source-position
		// metadata; that copy is the one passed to group-by.
		IObj v2 = ((IObj)v1).withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] {LineKey, 774, ColumnKey, 20, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(new Object[] {StartLineKey, 774, StartColumnKey, 20, EndLineKey, 774, EndColumnKey, 51})}));
		// group-by returns a map from key to the pairs with that key, and sort-by key orders its
		// entries by ascending key. For example, pairs keyed 5, 3, 5 give the entries 3→[p2] and
		// 5→[p1 p3], in that order.
		object v3 = ((IFn)SortByVar.getRawRoot()).invoke(KeyVar.getRawRoot(), ((IFn)GroupByVar.getRawRoot()).invoke(v2, ((IFn)PairsVar.getRawRoot()).invoke(cards)));
		// partition n with step 1 makes overlapping windows of exactly n entries and drops a
		// shorter tail. For example, keys 3, 4, 6 with n = 2 give the windows (3 4) and (4 6), and
		// the filter then decides which of them survive. With fewer than n groups no window is
		// made, so the result is empty.
		return ((IFn)MapcatVar.getRawRoot()).invoke(((IObj)new ConsecutiveWindowsFn()).withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] {LineKey, 781, ColumnKey, 19, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(new Object[] {StartLineKey, 781, StartColumnKey, 19, EndLineKey, 787, EndColumnKey, 49})})), ((IFn)FilterVar.getRawRoot()).invoke(((IObj)new ConsecutiveNumsCheck()).withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] {LineKey, 780, ColumnKey, 19, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(new Object[] {StartLineKey, 780, StartColumnKey, 19, EndLineKey, 780, EndColumnKey, 70})})), ((IFn)PartitionVar.getRawRoot()).invoke(n, 1L, v3)));
	}
	/// <summary>
	/// Reports that only the three-argument call is supported.
	/// </summary>
	public override bool HasArity(int c) {
		if (c != 3)
			return false;
		return true;
	}
	/// <summary>
	/// Runs once before the first use of the class and interns every keyword and var this function
	/// reads.
	/// </summary>
	static NTractorFinder() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		LineKey = Keyword.intern(null, "line");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		KeyVar = RT.var("clojure.core", "key");
		GroupByVar = RT.var("clojure.core", "group-by");
		NthVar = RT.var("clojure.core", "nth");
		ConsecutiveNumsVar = RT.var("nornerio.eqw.core", "consecutive-nums?");
		ChunkRestVar = RT.var("clojure.core", "chunk-rest");
		PairsVar = RT.var("nornerio.eqw.core", "pairs");
		SortByVar = RT.var("clojure.core", "sort-by");
		ChunkFirstVar = RT.var("clojure.core", "chunk-first");
		FirstVar = RT.var("clojure.core", "first");
		ChunkVar = RT.var("clojure.core", "chunk");
		RestVar = RT.var("clojure.core", "rest");
		ChunkedSeqVar = RT.var("clojure.core", "chunked-seq?");
		ChunkAppendVar = RT.var("clojure.core", "chunk-append");
		IntVar = RT.var("clojure.core", "int");
		SecondVar = RT.var("clojure.core", "second");
		PartitionVar = RT.var("clojure.core", "partition");
		ReduceVar = RT.var("clojure.core", "reduce");
		UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
		ChunkConsVar = RT.var("clojure.core", "chunk-cons");
		ConcatVar = RT.var("clojure.core", "concat");
		SeqVar = RT.var("clojure.core", "seq");
		MapVar = RT.var("clojure.core", "map");
		FilterVar = RT.var("clojure.core", "filter");
		CountVar = RT.var("clojure.core", "count");
		ConsVar = RT.var("clojure.core", "cons");
		MapcatVar = RT.var("clojure.core", "mapcat");
		ChunkBufferVar = RT.var("clojure.core", "chunk-buffer");
		LessThanVar = RT.var("clojure.core", "<");
	}
}
namespace nornerio.eqw
{
	public static class core_expr_59
	{
		public static void Define()
		{
			// Binds n-tractors to a fresh NTractorFinder and marks it private. The metadata also
			// records the argument list and a docstring: n-level tractors, counting pairs as
			// tractors and enumerating every combination when a rank holds several pairs.
			Var v1 = RT.var("nornerio.eqw.core", "n-tractors");
			v1.bindRoot(new NTractorFinder());
			v1.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[] {
				Keyword.intern(null, "private"), Magic.Constants.True,
				Keyword.intern(null, "arglists"), PersistentList.create(new Object[] {
					RT.vector(new Object[] {
						Symbol.intern(null, "f-card-rank"),
						Symbol.intern(null, "cards"),
						Symbol.intern(null, "n")
					})
				}),
				Keyword.intern(null, "doc"), "返回所有可能出的 n 级拖拉机，这里的拖拉机是广义拖拉机，对子也包含在内。\n   当同一 rank 存在多个对子时，枚举所有组合。",
				Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new Object[] {
					Keyword.intern(null, "start-line"), 770,
					Keyword.intern(null, "start-column"), 2,
					Keyword.intern(null, "end-line"), 787,
					Keyword.intern(null, "end-column"), 53
				}),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 770,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
			}));
		}
	}
	public static class core_expr_60
	{
		public static void Define()
		{
		}
	}
}
/// <summary>
/// Bound to find-cards: maps a play type to the card groups in the hand that form it.
/// </summary>
public class FindCards : clojure.lang.AFunction{
	internal static Keyword SingleKey;
	internal static Var SecondVar;
	internal static Var NTractorsVar;
	internal static Var MapVar;
	internal static Var VectorVar;
	internal static Var EqualsVar;
	public override object invoke(object c, object cards, object type) {
		// Uses Clojure equality against :single, so only the exact keyword takes the single
		// branch.
		object v1 = ((IFn)EqualsVar.getRawRoot()).invoke(type, SingleKey);
		// The test follows Clojure truthiness: a boxed bool counts by its value, and anything else
		// counts as true unless it is null. For :single, each card becomes a one-element vector,
		// as in (a b) → ([a] [b]). Otherwise (second type) is the tractor length, so [:tractor 2]
		// calls n-tractors with n = 2.
		return (v1 is bool ? (bool)v1 : v1 != null) ? ((IFn)MapVar.getRawRoot()).invoke(VectorVar.getRawRoot(), cards) : ((IFn)NTractorsVar.getRawRoot()).invoke(c, cards, ((IFn)SecondVar.getRawRoot()).invoke(type));
	}
	public override bool HasArity(int c) {
		if (c != 3)
			return false;
		return true;
	}
	static FindCards() {
		SingleKey = Keyword.intern(null, "single");
		SecondVar = RT.var("clojure.core", "second");
		NTractorsVar = RT.var("nornerio.eqw.core", "n-tractors");
		MapVar = RT.var("clojure.core", "map");
		VectorVar = RT.var("clojure.core", "vector");
		EqualsVar = RT.var("clojure.core", "=");
	}
}
namespace nornerio.eqw
{
	public static class core_expr_61
	{
		public static void Define()
		{
			// Binds find-cards to a fresh FindCards, with its argument list and docstring in the
			// var metadata.
			Var v1 = RT.var("nornerio.eqw.core", "find-cards");
			v1.bindRoot(new FindCards());
			v1.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[] {
				Keyword.intern(null, "arglists"), PersistentList.create(new Object[] {
					RT.vector(new Object[] {
						Symbol.intern(null, "f-card-rank"),
						Symbol.intern(null, "cards"),
						Symbol.intern(null, "type")
					})
				}),
				Keyword.intern(null, "doc"), "根据指定的牌型返回对应的牌组",
				Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new Object[] {
					Keyword.intern(null, "start-line"), 836,
					Keyword.intern(null, "start-column"), 2,
					Keyword.intern(null, "end-line"), 841,
					Keyword.intern(null, "end-column"), 51
				}),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 836,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
			}));
		}
	}
	public static class core_expr_62
	{
		public static void Define()
		{
		}
	}
}
/// <summary>
/// Predicate that is true only for a vector whose first element is null. The ghost rank [nil :x]
/// gives true, [3 :x] gives false, and a non-vector gives back the false result of vector? itself.
/// </summary>
public class IsNilHeadVector : clojure.lang.AFunction{
	internal static Var FirstVar;
	internal static Var IsVectorVar;
	public override object invoke(object k) {
		object v1 = ((IFn)IsVectorVar.getRawRoot()).invoke(k);
		object v2 = v1;
		// The first element is checked only when the argument is a vector, so first is never
		// called on a non-vector here. An empty vector also gives true, because first of it is
		// null.
		return (v1 is bool ? (bool)v2 : v2 != null) ? (Util.identical((object)((IFn)FirstVar.getRawRoot()).invoke(k), (object)null) ? (object)Magic.Constants.True : (object)Magic.Constants.False) : v1;
	}
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	static IsNilHeadVector() {
		FirstVar = RT.var("clojure.core", "first");
		IsVectorVar = RT.var("clojure.core", "vector?");
	}
}
/// <summary>
/// Called on one [key value] entry of the card order. It is true when the value is at least the
/// delimiter; otherwise it defers to Fallback on the key.
/// </summary>
public class DelimiterOrFallback : clojure.lang.AFunction{
	internal static Var NthVar;
	/// <summary>
	/// Set by AllFirstTypes from the card order's :delimiter before the first call; both fields are
	/// shared by every call on this instance.
	/// </summary>
	internal object delimiter;
	internal IObj Fallback;
	public override object invoke(object p__51904) {
		object v1 = p__51904;
		// nth with a null default, so a shorter entry yields null here instead of throwing.
		object v2 = ((IFn)NthVar.getRawRoot()).invoke(v1, 0L, null);
		object v3 = ((IFn)NthVar.getRawRoot()).invoke(v1, 1L, null);
		// Numeric comparison, so the value and the delimiter must both be numbers.
		bool v4 = Numbers.gte(v3, delimiter);
		// The nested test always yields boxed true when the value reaches the delimiter. Only
		// below the delimiter is the key examined, so for a delimiter of 10, [[nil :x] 3] gives
		// true through Fallback.
		return v4 ? (v4 ? (object)Magic.Constants.True : (object)Magic.Constants.False) : ((IFn)Fallback).invoke(v2);
	}
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	static DelimiterOrFallback() {
		NthVar = RT.var("clojure.core", "nth");
	}
}
/// <summary>
/// Entry predicate: true when the entry's value is strictly above the delimiter, so a value equal
/// to the delimiter counts as neither main nor non-main.
/// </summary>
public class SecondAboveDelimiter : clojure.lang.AFunction{
	internal static Var NthVar;
	internal static Var GreaterVar;
	internal object delimiter;
	public override object invoke(object p__51909) {
		object v1 = p__51909;
		object v2 = ((IFn)NthVar.getRawRoot()).invoke(v1, 0L, null);
		object v3 = ((IFn)NthVar.getRawRoot()).invoke(v1, 1L, null);
		return ((IFn)GreaterVar.getRawRoot()).invoke(v3, delimiter);
	}
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	static SecondAboveDelimiter() {
		NthVar = RT.var("clojure.core", "nth");
		GreaterVar = RT.var("clojure.core", ">");
	}
}
public class TractorVector : clojure.lang.AFunction{
	internal static Keyword TractorKey;
	internal static Var VectorVar;
	public override object invoke(object c) {
		// Wraps a tractor length as a type, so 3 becomes [:tractor 3].
		return ((IFn)VectorVar.getRawRoot()).invoke((object)TractorKey, c);
	}
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	static TractorVector() {
		TractorKey = Keyword.intern(null, "tractor");
		VectorVar = RT.var("clojure.core", "vector");
	}
}
public class AllFirstTypes : clojure.lang.AFunction{
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword DelimiterKey;
	internal static Keyword LineKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Keyword TractorKey;
	internal static Var NthVar;
	internal static Var IntoVar;
	internal static Var FirstVar;
	internal static Var IncVar;
	internal static Var GreaterVar;
	internal static Var IsVectorVar;
	internal static Var RemoveVar;
	internal static Var DissocVar;
	internal static Var MapVar;
	internal static Var VectorVar;
	internal static Var FilterVar;
	internal static Var CountVar;
	internal static Var RangeVar;
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	/// <summary>
	/// [:single [:tractor 1] ... [:tractor n]], n being the larger of the main and non-main rank
	/// counts in card-order; the main ranks sit below :delimiter, and ghost ranks [nil :x] of a
	/// game without main suit are not counted.
	/// </summary>
	public override object invoke(object cardOrder) {
		// A keyword invoked on the map looks itself up there, so a card order without :delimiter
		// yields null.
		object delimiter = DelimiterKey.invoke(cardOrder);
		// Drops :delimiter so that only rank entries are counted below.
		object order = ((IFn)DissocVar.getRawRoot()).invoke(cardOrder, DelimiterKey);
		DelimiterOrFallback notMain = new DelimiterOrFallback();
		notMain.delimiter = delimiter;
		notMain.Fallback = new IsNilHeadVector();
		SecondAboveDelimiter nonMain = new SecondAboveDelimiter();
		nonMain.delimiter = delimiter;
		// remove keeps the entries notMain rejects: value below the delimiter and a key that is
		// not a ghost rank. Those entries are the main ranks.
		int mainCount = RT.count(((IFn)RemoveVar.getRawRoot()).invoke(notMain, order));
		// The non-main count does not apply the ghost-rank check.
		int nonMainCount = RT.count(((IFn)FilterVar.getRawRoot()).invoke(nonMain, order));
		// Picks the larger count, and the non-main count on a tie, which has the same value
		// anyway. For example, 4 main and 9 non-main ranks give n = 9.
		object n = RT.booleanCast(((IFn)GreaterVar.getRawRoot()).invoke(mainCount, nonMainCount)) ? mainCount : nonMainCount;
		// range 1 (inc n) runs from 1 to n, so n = 3 gives [:single [:tractor 1] [:tractor 2]
		// [:tractor 3]], and n = 0 leaves only [:single].
		return ((IFn)IntoVar.getRawRoot()).invoke(RT.vector(Keyword.intern(null, "single")), ((IFn)MapVar.getRawRoot()).invoke(new TractorVector(), ((IFn)RangeVar.getRawRoot()).invoke(1L, ((IFn)IncVar.getRawRoot()).invoke(n))));
	}
	static AllFirstTypes() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		DelimiterKey = Keyword.intern(null, "delimiter");
		LineKey = Keyword.intern(null, "line");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		TractorKey = Keyword.intern(null, "tractor");
		NthVar = RT.var("clojure.core", "nth");
		IntoVar = RT.var("clojure.core", "into");
		FirstVar = RT.var("clojure.core", "first");
		IncVar = RT.var("clojure.core", "inc");
		GreaterVar = RT.var("clojure.core", ">");
		IsVectorVar = RT.var("clojure.core", "vector?");
		RemoveVar = RT.var("clojure.core", "remove");
		DissocVar = RT.var("clojure.core", "dissoc");
		MapVar = RT.var("clojure.core", "map");
		VectorVar = RT.var("clojure.core", "vector");
		FilterVar = RT.var("clojure.core", "filter");
		CountVar = RT.var("clojure.core", "count");
		RangeVar = RT.var("clojure.core", "range");
	}
}
namespace nornerio.eqw
{
	public static class core_expr_63
	{
		public static void Define()
		{
			Var v1 = RT.var("nornerio.eqw.core", "all-first-types");
			v1.bindRoot(new AllFirstTypes());
			v1.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[] {
				Keyword.intern(null, "arglists"), PersistentList.create(new Object[] {
					RT.vector(new Object[] {
						Symbol.intern(null, "card-order")
					})
				}),
				Keyword.intern(null, "doc"), "先手时可以选择的所有牌型，取主/副牌 rank 数的较大值作为最大拖拉机级数。\n   过滤无主时的幽灵 rank（[nil :x]）。",
				Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new Object[] {
					Keyword.intern(null, "start-line"), 853,
					Keyword.intern(null, "start-column"), 2,
					Keyword.intern(null, "end-line"), 863,
					Keyword.intern(null, "end-column"), 77
				}),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 853,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
			}));
		}
	}
	public static class core_expr_64
	{
		public static void Define()
		{
		}
	}
}
/// <summary>
/// Function for keep: pairs a type with its groups from find-cards, using the rank function and
/// hand stored on this instance.
/// </summary>
public class TypeWithCards : clojure.lang.AFunction{
	internal static Var SeqVar;
	internal static Var FindCardsVar;
	internal object RankFn;
	internal object Cards;
	public override object invoke(object t) {
		ISeq v1 = (ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)((IFn)FindCardsVar.getRawRoot()).invoke(RankFn, Cards, t));
		// seq turns an empty result into null, which makes keep drop that type. So a returned pair
		// always holds a non-empty group seq.
		return (object)v1 == null ? null : (APersistentVector)RT.vector((object)t, (object)v1);
	}
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	static TypeWithCards() {
		SeqVar = RT.var("clojure.core", "seq");
		FindCardsVar = RT.var("nornerio.eqw.core", "find-cards");
	}
}
/// <summary>
/// Builds, for one suit's cards, a map from each allowed lead type to its non-empty groups. The
/// type list comes from all-first-types on the state's :card-order.
/// </summary>
public class FirstTypeCards : clojure.lang.AFunction{
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword LineKey;
	internal static Keyword CardOrderKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Var KeepVar;
	internal static Var IntoVar;
	internal static Var SeqVar;
	internal static Var FindCardsVar;
	internal static Var AllFirstTypesVar;
	/// <summary>
	/// Both fields must be set before invoke; RankSelector goes to find-cards, and state supplies
	/// the card order.
	/// </summary>
	internal object RankSelector;
	internal object state;
	public override object invoke(object c) {
		TypeWithCards v1 = new TypeWithCards();
		v1.RankFn = RankSelector;
		v1.Cards = c;
		// into {} treats each [type groups] pair as a map entry. For example, it can give {:single
		// ([a] [b]), [:tractor 1] (…)}, and a type with no groups leaves no key.
		return ((IFn)IntoVar.getRawRoot()).invoke((object)PersistentArrayMap.EMPTY, (object)((IFn)KeepVar.getRawRoot()).invoke((object)((IObj)v1).withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] {LineKey, 891, ColumnKey, 29, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(new Object[] {StartLineKey, 891, StartColumnKey, 29, EndLineKey, 892, EndColumnKey, 55})})), (object)((IFn)AllFirstTypesVar.getRawRoot()).invoke((object)((IFn)CardOrderKey).invoke(state))));
	}
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	static FirstTypeCards() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		LineKey = Keyword.intern(null, "line");
		CardOrderKey = Keyword.intern(null, "card-order");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		KeepVar = RT.var("clojure.core", "keep");
		IntoVar = RT.var("clojure.core", "into");
		SeqVar = RT.var("clojure.core", "seq");
		FindCardsVar = RT.var("nornerio.eqw.core", "find-cards");
		AllFirstTypesVar = RT.var("nornerio.eqw.core", "all-first-types");
	}
}
/// <summary>
/// Closes over the state and hand so that map can call suit-cards once per suit.
/// </summary>
public class SuitCardsFor : clojure.lang.AFunction{
	internal static Var SuitCardsVar;
	internal object state;
	internal object cards;
	public override object invoke(object c) {
		return ((IFn)SuitCardsVar.getRawRoot()).invoke(state, cards, c);
	}
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	static SuitCardsFor() {
		SuitCardsVar = RT.var("nornerio.eqw.core", "suit-cards");
	}
}
public class AllTypesCards : clojure.lang.AFunction{
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword ValidSuitsKey;
	internal static Keyword LineKey;
	internal static Keyword CardOrderKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Var CardRankVar;
	internal static Var KeepVar;
	internal static Var IntoVar;
	internal static Var SuitCardsVar;
	internal static Var ApplyVar;
	internal static Var PartialVar;
	internal static Var ConcatVar;
	internal static Var SeqVar;
	internal static Var MapVar;
	internal static Var FindCardsVar;
	internal static Var IsSeqVar;
	internal static Var AllFirstTypesVar;
	internal static Var MergeWithVar;
	/// <summary>
	/// Bound to all-types-cards; the first argument is the state map, given either as a map or as a
	/// seq of keyword arguments.
	/// </summary>
	public override object invoke(object p__51959, object cards) {
		object v1 = p__51959;
		object v2 = ((IFn)IsSeqVar.getRawRoot()).invoke(v1);
		// A seq argument is read as alternating keys and values and rebuilt as a hash map, so
		// (:valid-suits s) becomes {:valid-suits s}. A map argument is used as it is.
		object v3 = (v2 is bool ? (bool)v2 : v2 != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)v1)) : v1;
		object v4 = v3;
		object v5 = RT.get(v3, ValidSuitsKey);
		// The state is fixed as card-rank's first argument, giving a one-argument rank function
		// for find-cards.
		object v6 = ((IFn)PartialVar.getRawRoot()).invoke(CardRankVar.getRawRoot(), v4);
		FirstTypeCards v7 = new FirstTypeCards();
		v7.RankSelector = v6;
		v7.state = v4;
		SuitCardsFor v8 = new SuitCardsFor();
		v8.state = v4;
		v8.cards = cards;
		// Each valid suit's cards become a type→groups map, and merge-with concat joins those
		// maps. For example, {:single (a)} and {:single (b)} give {:single (a b)}. With no valid
		// suits there is no map to merge, so the result is null.
		return ((IFn)ApplyVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot(), ((IFn)MapVar.getRawRoot()).invoke(((IObj)v7).withMeta((IPersistentMap)RT.mapUniqueKeys(new Object[] {LineKey, 889, ColumnKey, 16, SourceSpanKey, (APersistentMap)RT.mapUniqueKeys(new Object[] {StartLineKey, 889, StartColumnKey, 16, EndLineKey, 893, EndColumnKey, 33})})), ((IFn)MapVar.getRawRoot()).invoke(v8, v5)));
	}
	public override bool HasArity(int c) {
		if (c != 2)
			return false;
		return true;
	}
	static AllTypesCards() {
		StartLineKey = Keyword.intern(null, "start-line");
		SourceSpanKey = Keyword.intern(null, "source-span");
		EndColumnKey = Keyword.intern(null, "end-column");
		ColumnKey = Keyword.intern(null, "column");
		ValidSuitsKey = Keyword.intern(null, "valid-suits");
		LineKey = Keyword.intern(null, "line");
		CardOrderKey = Keyword.intern(null, "card-order");
		EndLineKey = Keyword.intern(null, "end-line");
		StartColumnKey = Keyword.intern(null, "start-column");
		CardRankVar = RT.var("nornerio.eqw.core", "card-rank");
		KeepVar = RT.var("clojure.core", "keep");
		IntoVar = RT.var("clojure.core", "into");
		SuitCardsVar = RT.var("nornerio.eqw.core", "suit-cards");
		ApplyVar = RT.var("clojure.core", "apply");
		PartialVar = RT.var("clojure.core", "partial");
		ConcatVar = RT.var("clojure.core", "concat");
		SeqVar = RT.var("clojure.core", "seq");
		MapVar = RT.var("clojure.core", "map");
		FindCardsVar = RT.var("nornerio.eqw.core", "find-cards");
		IsSeqVar = RT.var("clojure.core", "seq?");
		AllFirstTypesVar = RT.var("nornerio.eqw.core", "all-first-types");
		MergeWithVar = RT.var("clojure.core", "merge-with");
	}
}
namespace nornerio.eqw
{
	public static class core_expr_65
	{
		public static void Define()
		{
			// Binds all-types-cards to a fresh AllTypesCards; its argument-list metadata shows the
			// state destructured by :valid-suits.
			Var v1 = RT.var("nornerio.eqw.core", "all-types-cards");
			v1.bindRoot(new AllTypesCards());
			v1.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[] {
				Keyword.intern(null, "arglists"), PersistentList.create(new Object[] {
					RT.vector(new Object[] {
						(APersistentMap)RT.mapUniqueKeys(new Object[] {
							Keyword.intern(null, "keys"), RT.vector(new Object[] {
								Symbol.intern(null, "valid-suits")
							}),
							Keyword.intern(null, "as"),
							Symbol.intern(null, "state")
						}),
						Symbol.intern(null, "cards")
					})
				}),
				Keyword.intern(null, "doc"), "返回所有可能先手出的具有合法牌型的牌",
				Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(new Object[] {
					Keyword.intern(null, "start-line"), 884,
					Keyword.intern(null, "start-column"), 2,
					Keyword.intern(null, "end-line"), 894,
					Keyword.intern(null, "end-column"), 38
				}),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 884,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"
			}));
		}
	}
	public static class core_expr_66
	{
		public static void Define()
		{
		}
	}
}
/// <summary>
/// Measures how far a card's rank lies below BaseRank: BaseRank minus card-rank(state, card). For
/// example, BaseRank 10 and a card of rank 7 give 3, and a higher-ranked card gives a negative
/// number.
/// </summary>
public class RankDistance : clojure.lang.AFunction{
	internal static Var CardRankVar;
	internal static Var MinusVar;
	/// <summary>
	/// Both fields must be set before invoke; if either is null, the subtraction or the card-rank
	/// call receives null.
	/// </summary>
	internal object BaseRank;
	internal object state;
	public override object invoke(object c) {
		return ((IFn)MinusVar.getRawRoot()).invoke(BaseRank, (object)((IFn)CardRankVar.getRawRoot()).invoke(state, c));
	}
	public override bool HasArity(int c) {
		if (c != 1)
			return false;
		return true;
	}
	static RankDistance() {
		CardRankVar = RT.var("nornerio.eqw.core", "card-rank");
		MinusVar = RT.var("clojure.core", "-");
	}
}
