/*
 * Implements card-combination logic as Clojure function objects. It can list every combination a
 * hand holds with the strongest first, decide whether one combination beats another, collect the
 * distinct combinations that beat the one on the table, and order combinations by card count and
 * then strength. Each class interns its keywords and resolves its vars once in its static
 * constructor, but reads each var's root with getRawRoot at call time, so a redefined root is seen
 * by the next call. Helper classes act as closures whose instance fields the creating method fills
 * in before handing them to filter, mapcat or mapv. StrengthComparer reverses the natural order,
 * which makes both sorts here descending, and CombinationLazySeqFunction with CombinationSeqState
 * builds the lazy {:combi :cnt :strength} sequence that SortCombinationsByStrength orders.
 */
using Clojure = clojure.lang;

/// <summary>
/// Two-argument function (hand, types). The hand's :cards, its -type-table result and its
/// :types-def are each read once per call and stored on helper objects, so every element of types
/// is processed against the same values.
/// </summary>
public class CombinationMetaFunction : Clojure.AFunction {
    internal static Clojure.Keyword StartLineKeyword;
    internal static Clojure.Keyword SourceSpanKeyword;
    internal static Clojure.Keyword NameKeyword;
    internal static Clojure.Keyword EndColumnKeyword;
    internal static Clojure.Keyword ColumnKeyword;
    internal static Clojure.Keyword LineKeyword;
    internal static Clojure.Keyword EndLineKeyword;
    internal static Clojure.Keyword StartColumnKeyword;
    internal static Clojure.Keyword TypesDefKeyword;
    internal static Clojure.Keyword CardsKeyword = Clojure.Keyword.intern((string)null, "cards");
    internal static Clojure.Var IdentityVar;
    internal static Clojure.Var MapcatVar;
    internal static Clojure.Var ChunkFirstVar;
    internal static Clojure.Var LastVar;
    internal static Clojure.Var CountVar;
    internal static Clojure.Var ChunkVar;
    internal static Clojure.Var ConsVar;
    internal static Clojure.Var NthVar;
    internal static Clojure.Var MapvVar;
    internal static Clojure.Var FilterVar;
    internal static Clojure.Var ChunkConsVar;
    internal static Clojure.Var LessThanVar;
    internal static Clojure.Var ChunkBufferVar;
    internal static Clojure.Var OfTypeVar;
    internal static Clojure.Var UncheckedIncVar;
    internal static Clojure.Var BtCombinationVar;
    internal static Clojure.Var ChunkedSeqVar;
    internal static Clojure.Var StrengthVar;
    internal static Clojure.Var SortVar;
    internal static Clojure.Var IntVar;
    internal static Clojure.Var ChunkAppendVar;
    internal static Clojure.Var FirstVar;
    internal static Clojure.Var RestVar;
    internal static Clojure.Var SeqVar;
    internal static Clojure.Var ChunkRestVar;

    /// <summary>
    /// Keywords are interned and vars resolved by namespace and name once per process; only the Var
    /// objects are cached, and their roots are fetched at each use.
    /// </summary>
    static CombinationMetaFunction() {
        CombinationMetaFunction.StartLineKeyword = Clojure.Keyword.intern((string)null, "start-line");
        CombinationMetaFunction.SourceSpanKeyword = Clojure.Keyword.intern((string)null, "source-span");
        CombinationMetaFunction.NameKeyword = Clojure.Keyword.intern((string)null, "name");
        CombinationMetaFunction.EndColumnKeyword = Clojure.Keyword.intern((string)null, "end-column");
        CombinationMetaFunction.ColumnKeyword = Clojure.Keyword.intern((string)null, "column");
        CombinationMetaFunction.LineKeyword = Clojure.Keyword.intern((string)null, "line");
        CombinationMetaFunction.EndLineKeyword = Clojure.Keyword.intern((string)null, "end-line");
        CombinationMetaFunction.StartColumnKeyword = Clojure.Keyword.intern((string)null, "start-column");
        CombinationMetaFunction.TypesDefKeyword = Clojure.Keyword.intern((string)null, "types-def");
        CombinationMetaFunction.IdentityVar = Clojure.RT.var("clojure.core", "identity");
        CombinationMetaFunction.MapcatVar = Clojure.RT.var("clojure.core", "mapcat");
        CombinationMetaFunction.ChunkFirstVar = Clojure.RT.var("clojure.core", "chunk-first");
        CombinationMetaFunction.LastVar = Clojure.RT.var("clojure.core", "last");
        CombinationMetaFunction.CountVar = Clojure.RT.var("clojure.core", "count");
        CombinationMetaFunction.ChunkVar = Clojure.RT.var("clojure.core", "chunk");
        CombinationMetaFunction.ConsVar = Clojure.RT.var("clojure.core", "cons");
        CombinationMetaFunction.NthVar = Clojure.RT.var("clojure.core", "nth");
        CombinationMetaFunction.MapvVar = Clojure.RT.var("clojure.core", "mapv");
        CombinationMetaFunction.FilterVar = Clojure.RT.var("clojure.core", "filter");
        CombinationMetaFunction.ChunkConsVar = Clojure.RT.var("clojure.core", "chunk-cons");
        CombinationMetaFunction.LessThanVar = Clojure.RT.var("clojure.core", "<");
        CombinationMetaFunction.ChunkBufferVar = Clojure.RT.var("clojure.core", "chunk-buffer");
        CombinationMetaFunction.OfTypeVar = Clojure.RT.var("norsavel.big-two.combination", "of-type");
        CombinationMetaFunction.UncheckedIncVar = Clojure.RT.var("clojure.core", "unchecked-inc");
        CombinationMetaFunction.BtCombinationVar = Clojure.RT.var("norsavel.big-two.combination", "bt-combination");
        CombinationMetaFunction.ChunkedSeqVar = Clojure.RT.var("clojure.core", "chunked-seq?");
        CombinationMetaFunction.StrengthVar = Clojure.RT.var("norsavel.big-two.combination", "-strength");
        CombinationMetaFunction.SortVar = Clojure.RT.var("clojure.core", "sort");
        CombinationMetaFunction.IntVar = Clojure.RT.var("clojure.core", "int");
        CombinationMetaFunction.ChunkAppendVar = Clojure.RT.var("clojure.core", "chunk-append");
        CombinationMetaFunction.FirstVar = Clojure.RT.var("clojure.core", "first");
        CombinationMetaFunction.RestVar = Clojure.RT.var("clojure.core", "rest");
        CombinationMetaFunction.SeqVar = Clojure.RT.var("clojure.core", "seq");
        CombinationMetaFunction.ChunkRestVar = Clojure.RT.var("clojure.core", "chunk-rest");
    }

    public CombinationMetaFunction()
              {
    }

    /// <summary>
    /// Every combination of the given types the hand holds, as [combination type [count
    /// strength]], strongest first.
    /// </summary>
    public override object invoke(object hand, object types) {
        TypedCombiFilter ofType = new TypedCombiFilter();
        // The filter is given the hand's :cards and its type table before mapcat runs it, so both
        // are fixed for the whole call.
        ofType.combi = CombinationMetaFunction.CardsKeyword.invoke(hand);
        // The -type-table var is resolved by name here at call time rather than from a static
        // field.
        ofType.typeKey = ((Clojure.IFn)Clojure.RT.var("norsavel.big-two.combination", "-type-table").getRawRoot()).invoke(hand);
        CombiToVector toVector = new CombiToVector();
        // The vector builder receives the hand's :types-def before mapv runs it over the collected
        // results.
        toVector.typeId = CombinationMetaFunction.TypesDefKeyword.invoke(hand);
        // mapcat runs the type filter once per element of types and concatenates what it returns;
        // mapv then turns each result into a vector eagerly, so every combination is realized
        // here. An empty types yields an empty vector.
        object combis = ((Clojure.IFn)CombinationMetaFunction.MapvVar.getRawRoot()).invoke(toVector, ((Clojure.IFn)CombinationMetaFunction.MapcatVar.getRawRoot()).invoke(ofType, types));
        // sort-by keys each vector on its last element and orders the keys with StrengthComparer,
        // which swaps its arguments, so larger keys come first. Example: for last elements 3 and
        // 7, comparing (3, 7) returns compare(7, 3) > 0, so 7 sorts ahead of 3.
        return ((Clojure.IFn)Clojure.RT.var("clojure.core", "sort-by").getRawRoot()).invoke(CombinationMetaFunction.LastVar.getRawRoot(), new StrengthComparer(), combis);
    }


    /// <summary>
    /// Only arity 2 is reported, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Decides whether one combination beats another. The two-argument form fetches each side's type
/// with -type and delegates. The four-argument form takes each combination together with its type
/// and returns a value read with Clojure truthiness.
/// </summary>
public class CombinationBeatsFunction : Clojure.AFunction {
    internal static Clojure.Keyword CardsCntKeyword;
    internal static Clojure.Keyword NameKeyword;
    internal static Clojure.Var EqualsVar;
    internal static Clojure.Var CompareCardsVar;
    internal static Clojure.Var TypeVar;
    internal static Clojure.Var RankVar;
    internal static Clojure.Var StrengthVar;
    internal static Clojure.Var GreaterThanVar;

    static CombinationBeatsFunction() {
        CombinationBeatsFunction.CardsCntKeyword = Clojure.Keyword.intern((string)null, "cards-cnt");
        CombinationBeatsFunction.NameKeyword = Clojure.Keyword.intern((string)null, "name");
        CombinationBeatsFunction.EqualsVar = Clojure.RT.var("clojure.core", "=");
        CombinationBeatsFunction.CompareCardsVar = Clojure.RT.var("norsavel.big-two.combination.rank", "compare-cards");
        CombinationBeatsFunction.TypeVar = Clojure.RT.var("norsavel.big-two.combination", "-type");
        CombinationBeatsFunction.RankVar = Clojure.RT.var("norsavel.big-two.combination", "-rank");
        CombinationBeatsFunction.StrengthVar = Clojure.RT.var("norsavel.big-two.combination", "-strength");
        CombinationBeatsFunction.GreaterThanVar = Clojure.RT.var("clojure.core", ">");
    }

    public CombinationBeatsFunction()
              {
    }


    /// <summary>
    /// -type is invoked once for each side, and the results are passed as the second and fourth
    /// arguments.
    /// </summary>
    public override object invoke(object @this, object other) {
        return this.invoke(@this, ((Clojure.IFn)CombinationBeatsFunction.TypeVar.getRawRoot()).invoke(@this), other, ((Clojure.IFn)CombinationBeatsFunction.TypeVar.getRawRoot()).invoke(other));
    }

    /// <summary>
    /// The decision runs in this order. If nothing is on the table (no :cards-cnt, or a count of
    /// 0), combi wins. A different card count loses. The same count with different type names
    /// compares -strength of each side. The same name compares ranks with compare-cards. Example:
    /// counts 5 and 5, names differ, strengths 6 and 4 gives 6 &gt; 4, so true.
    /// </summary>
    public override object invoke(object @this, object combi, object other, object otherCombi) {
        // The other type's :cards-cnt is tested first, so when that key is missing the result is
        // true without looking at combi at all.
        bool noCount = Clojure.Util.identical(CombinationBeatsFunction.CardsCntKeyword.invoke(otherCombi), null);
        object beats;
        if (!noCount) {
            // The literal is boxed as a long for Clojure =; a count of 0 means the other side
            // holds no cards.
            object otherEmpty = ((Clojure.IFn)CombinationBeatsFunction.EqualsVar.getRawRoot()).invoke((object)0L, CombinationBeatsFunction.CardsCntKeyword.invoke(otherCombi));
            // This repeated test mirrors Clojure truthiness: false and null are false, and any
            // other value is true.
            if (!(otherEmpty is bool ? (bool)otherEmpty : otherEmpty != null)) {
                object sameCount = ((Clojure.IFn)CombinationBeatsFunction.EqualsVar.getRawRoot()).invoke(CombinationBeatsFunction.CardsCntKeyword.invoke(combi), CombinationBeatsFunction.CardsCntKeyword.invoke(otherCombi));
                // When counts differ, the false result of = is returned as is. Example: a
                // five-card combination against a pair gives false.
                if (!(sameCount is bool ? (bool)sameCount : sameCount != null)) {
                    beats = sameCount;
                } else {
                    object sameName = ((Clojure.IFn)CombinationBeatsFunction.EqualsVar.getRawRoot()).invoke(CombinationBeatsFunction.NameKeyword.invoke(combi), CombinationBeatsFunction.NameKeyword.invoke(otherCombi));
                    // Different type names at the same card count are settled by each side's
                    // -strength compared with >; equal strengths give false.
                    if (!(sameName is bool ? (bool)sameName : sameName != null)) {
                        beats = ((Clojure.IFn)CombinationBeatsFunction.GreaterThanVar.getRawRoot()).invoke(((Clojure.IFn)CombinationBeatsFunction.StrengthVar.getRawRoot()).invoke(@this, combi), ((Clojure.IFn)CombinationBeatsFunction.StrengthVar.getRawRoot()).invoke(other, otherCombi));
                    } else {
                        // With the same type name, the ranks from -rank are compared with
                        // compare-cards, and only a positive result counts as a win. Example: a
                        // result of 1 yields True, while 0 (equal ranks) or -1 yields False.
                        object rankComparison = ((Clojure.IFn)CombinationBeatsFunction.CompareCardsVar.getRawRoot()).invoke(((Clojure.IFn)CombinationBeatsFunction.RankVar.getRawRoot()).invoke(@this, combi), ((Clojure.IFn)CombinationBeatsFunction.RankVar.getRawRoot()).invoke(other, otherCombi));
                        beats = Clojure.Numbers.isPos(rankComparison) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
                    }
                }
            } else {
                // otherEmpty is true on this path, so a combination with zero cards on the other
                // side is always beaten.
                beats = otherEmpty;
            }
        } else {
            beats = (object)Magic.Constants.True;
        }
        return beats;
    }

    public override bool HasArity(int arity) {
        // Two arguments are the combinations alone; their types are looked up.
        if (arity != 2 && arity != 4) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// True when a combination's :cards-cnt is anything other than 0. A missing :cards-cnt (null) also
/// counts as present, because not= 0 null is true.
/// </summary>
public class CardsPresentPredicate : Clojure.AFunction, Magic.Function<bool, object> {
    internal static Clojure.Keyword CardsCntKeyword;
    internal static Clojure.Var NotEqualsVar;

    static CardsPresentPredicate() {
        CardsPresentPredicate.CardsCntKeyword = Clojure.Keyword.intern((string)null, "cards-cnt");
        CardsPresentPredicate.NotEqualsVar = Clojure.RT.var("clojure.core", "not=");
    }

    public CardsPresentPredicate()
              {
    }


    /// <summary>
    /// Typed entry point returning a CLR bool; the untyped invoke below converts it back to a
    /// Clojure boolean.
    /// </summary>
    public virtual bool invokeTyped(object combi) {
        var v = ((Clojure.IFn)CardsPresentPredicate.NotEqualsVar.getRawRoot()).invoke((object)0L, CardsPresentPredicate.CardsCntKeyword.invoke(combi));
        return v is bool ? (bool)v : v != null;
    }

    /// <summary>
    /// Maps the bool onto Magic.Constants.True or False for callers going through IFn.
    /// </summary>
    public override object invoke(object combi) {
        return !this.invokeTyped(combi) ? (object)Magic.Constants.False : (object)Magic.Constants.True;
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Filter predicate that compares a type's :cards-cnt with ExpectedCardCount using Clojure =.
/// </summary>
public class CardCountMatchesPredicate : Clojure.AFunction {
    internal static Clojure.Keyword CardsCntKeyword;
    internal static Clojure.Var EqualsVar;
    /// <summary>
    /// Must be set before the predicate runs. Left null, it matches only types whose :cards-cnt is
    /// missing or null, since (= nil nil) is true.
    /// </summary>
    internal object ExpectedCardCount;

    static CardCountMatchesPredicate() {
        CardCountMatchesPredicate.CardsCntKeyword = Clojure.Keyword.intern((string)null, "cards-cnt");
        CardCountMatchesPredicate.EqualsVar = Clojure.RT.var("clojure.core", "=");
    }

    public CardCountMatchesPredicate()
              {
    }


    public override object invoke(object combi) {
        return ((Clojure.IFn)CardCountMatchesPredicate.EqualsVar.getRawRoot()).invoke(this.ExpectedCardCount, CardCountMatchesPredicate.CardsCntKeyword.invoke(combi));
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Filter predicate over [combination type] entries that asks can-beat? whether the entry's
/// combination beats the combination stored in other.
/// </summary>
public class CanBeatCombinationFunction : Clojure.AFunction {
    internal static Clojure.Var NthVar;
    internal static Clojure.Var CanBeatVar;
    /// <summary>
    /// The combination to beat; the creating method sets it before filtering.
    /// </summary>
    internal object other;
    /// <summary>
    /// Type of other, passed as the fourth argument to can-beat?; BeatableCombinationsFunction
    /// fills it from -type.
    /// </summary>
    internal object BeatOptions;

    static CanBeatCombinationFunction() {
        CanBeatCombinationFunction.NthVar = Clojure.RT.var("clojure.core", "nth");
        CanBeatCombinationFunction.CanBeatVar = Clojure.RT.var("norsavel.big-two.combination", "can-beat?");
    }

    public CanBeatCombinationFunction()
              {
    }


    public override object invoke(object entry) {
        var v = entry;
        // nth with a null default means a short or null entry yields null for a missing position
        // instead of throwing.
        var combination = ((Clojure.IFn)CanBeatCombinationFunction.NthVar.getRawRoot()).invoke(v, (object)0L, (object)null);
        var combi = ((Clojure.IFn)CanBeatCombinationFunction.NthVar.getRawRoot()).invoke(v, (object)1L, (object)null);
        // Arguments are passed in the order entry combination, entry type, combination to beat,
        // then its type.
        return ((Clojure.IFn)CanBeatCombinationFunction.CanBeatVar.getRawRoot()).invoke(combination, combi, this.other, this.BeatOptions);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Two-argument function (hand, other) that filters the hand's combinations through can-beat?
/// against other.
/// </summary>
public class BeatableCombinationsFunction : Clojure.AFunction {
    internal static Clojure.Keyword CardsCntKeyword;
    internal static Clojure.Keyword StartLineKeyword;
    internal static Clojure.Keyword SourceSpanKeyword;
    internal static Clojure.Keyword EndColumnKeyword;
    internal static Clojure.Keyword ColumnKeyword;
    internal static Clojure.Keyword LineKeyword;
    internal static Clojure.Keyword EndLineKeyword;
    internal static Clojure.Keyword StartColumnKeyword;
    internal static Clojure.Var TypeTableVar;
    internal static Clojure.Var EqualsVar;
    internal static Clojure.Var TypeVar;
    internal static Clojure.Var NthVar;
    internal static Clojure.Var FilterVar;
    internal static Clojure.Var AllCombisVar;
    internal static Clojure.Var MapVar;
    internal static Clojure.Var DistinctVar;
    internal static Clojure.Var CanBeatVar;
    internal static Clojure.Var CombiCountVar;
    internal static Clojure.Var FirstVar;
    internal static Clojure.Var NotEqualsVar;

    static BeatableCombinationsFunction() {
        BeatableCombinationsFunction.CardsCntKeyword = Clojure.Keyword.intern((string)null, "cards-cnt");
        BeatableCombinationsFunction.StartLineKeyword = Clojure.Keyword.intern((string)null, "start-line");
        BeatableCombinationsFunction.SourceSpanKeyword = Clojure.Keyword.intern((string)null, "source-span");
        BeatableCombinationsFunction.EndColumnKeyword = Clojure.Keyword.intern((string)null, "end-column");
        BeatableCombinationsFunction.ColumnKeyword = Clojure.Keyword.intern((string)null, "column");
        BeatableCombinationsFunction.LineKeyword = Clojure.Keyword.intern((string)null, "line");
        BeatableCombinationsFunction.EndLineKeyword = Clojure.Keyword.intern((string)null, "end-line");
        BeatableCombinationsFunction.StartColumnKeyword = Clojure.Keyword.intern((string)null, "start-column");
        BeatableCombinationsFunction.TypeTableVar = Clojure.RT.var("norsavel.big-two.combination", "-type-table");
        BeatableCombinationsFunction.EqualsVar = Clojure.RT.var("clojure.core", "=");
        BeatableCombinationsFunction.TypeVar = Clojure.RT.var("norsavel.big-two.combination", "-type");
        BeatableCombinationsFunction.NthVar = Clojure.RT.var("clojure.core", "nth");
        BeatableCombinationsFunction.FilterVar = Clojure.RT.var("clojure.core", "filter");
        BeatableCombinationsFunction.AllCombisVar = Clojure.RT.var("norsavel.big-two.combination", "all-combis");
        BeatableCombinationsFunction.MapVar = Clojure.RT.var("clojure.core", "map");
        BeatableCombinationsFunction.DistinctVar = Clojure.RT.var("clojure.core", "distinct");
        BeatableCombinationsFunction.CanBeatVar = Clojure.RT.var("norsavel.big-two.combination", "can-beat?");
        BeatableCombinationsFunction.CombiCountVar = Clojure.RT.var("norsavel.big-two.combination", "combi-cnt");
        BeatableCombinationsFunction.FirstVar = Clojure.RT.var("clojure.core", "first");
        BeatableCombinationsFunction.NotEqualsVar = Clojure.RT.var("clojure.core", "not=");
    }

    public BeatableCombinationsFunction()
              {
    }

    /// <summary>
    /// The distinct combinations of the hand that beat the one on the table; with nothing on the
    /// table, every combination the hand holds.
    /// </summary>
    public override object invoke(object hand, object other) {
        // The table combination's type is computed once and reused both for the card-count filter
        // and as the type handed to can-beat?.
        object otherType = ((Clojure.IFn)BeatableCombinationsFunction.TypeVar.getRawRoot()).invoke(other);
        object types = ((Clojure.IFn)BeatableCombinationsFunction.TypeTableVar.getRawRoot()).invoke(hand);
        object cnt = BeatableCombinationsFunction.CardsCntKeyword.invoke(otherType);
        // Only a known, non-zero card count narrows the types. Example: if other's type has cnt 2,
        // only types whose :cards-cnt equals 2 remain; a cnt of null or 0 leaves every type in
        // play. Numbers.isZero needs cnt to be numeric.
        if (cnt != null && !Clojure.Numbers.isZero(cnt)) {
            CardCountMatchesPredicate sameCount = new CardCountMatchesPredicate();
            sameCount.ExpectedCardCount = cnt;
            types = ((Clojure.IFn)BeatableCombinationsFunction.FilterVar.getRawRoot()).invoke(sameCount, types);
        }
        // The predicate closes over other and its type; both fields are set before filter first
        // calls it.
        CanBeatCombinationFunction beats = new CanBeatCombinationFunction();
        beats.other = other;
        beats.BeatOptions = otherType;
        // all-combis receives the possibly narrowed types, so combinations of other sizes are not
        // generated. Each entry it yields is read by the predicate as [combination type].
        object combis = ((Clojure.IFn)BeatableCombinationsFunction.AllCombisVar.getRawRoot()).invoke(hand, types);
        // filter keeps entries that can beat other, map first drops the type, and distinct removes
        // a combination that appears under more than one type. All three are lazy, so can-beat?
        // runs only as the result is consumed.
        return ((Clojure.IFn)BeatableCombinationsFunction.DistinctVar.getRawRoot()).invoke(((Clojure.IFn)BeatableCombinationsFunction.MapVar.getRawRoot()).invoke(BeatableCombinationsFunction.FirstVar.getRawRoot(), ((Clojure.IFn)BeatableCombinationsFunction.FilterVar.getRawRoot()).invoke(beats, combis)));
    }


    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// True when a type's :name equals the keyword :single.
/// </summary>
public class IsSingleFunction : Clojure.AFunction {
    internal static Clojure.Keyword SingleKeyword;
    internal static Clojure.Keyword NameKeyword;
    internal static Clojure.Var EqualsVar;

    static IsSingleFunction() {
        IsSingleFunction.SingleKeyword = Clojure.Keyword.intern((string)null, "single");
        IsSingleFunction.NameKeyword = Clojure.Keyword.intern((string)null, "name");
        IsSingleFunction.EqualsVar = Clojure.RT.var("clojure.core", "=");
    }

    public IsSingleFunction()
              {
    }


    public override object invoke(object combi) {
        return ((Clojure.IFn)IsSingleFunction.EqualsVar.getRawRoot()).invoke(IsSingleFunction.SingleKeyword, IsSingleFunction.NameKeyword.invoke(combi));
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// One-argument function returning the distinct combinations that all-combis finds for the
/// single-named types of the given value. Example: if all-combis yields entries [c1 t], [c1 t] and
/// [c2 t], the result is (c1 c2).
/// </summary>
public class DistinctCombinationTypesFunction : Clojure.AFunction {
    internal static Clojure.Keyword SingleKeyword;
    internal static Clojure.Keyword NameKeyword;
    internal static Clojure.Var TypeTableVar;
    internal static Clojure.Var EqualsVar;
    internal static Clojure.Var FilterVar;
    internal static Clojure.Var AllCombisVar;
    internal static Clojure.Var MapVar;
    internal static Clojure.Var DistinctVar;
    internal static Clojure.Var FirstVar;

    static DistinctCombinationTypesFunction() {
        DistinctCombinationTypesFunction.SingleKeyword = Clojure.Keyword.intern((string)null, "single");
        DistinctCombinationTypesFunction.NameKeyword = Clojure.Keyword.intern((string)null, "name");
        DistinctCombinationTypesFunction.TypeTableVar = Clojure.RT.var("norsavel.big-two.combination", "-type-table");
        DistinctCombinationTypesFunction.EqualsVar = Clojure.RT.var("clojure.core", "=");
        DistinctCombinationTypesFunction.FilterVar = Clojure.RT.var("clojure.core", "filter");
        DistinctCombinationTypesFunction.AllCombisVar = Clojure.RT.var("norsavel.big-two.combination", "all-combis");
        DistinctCombinationTypesFunction.MapVar = Clojure.RT.var("clojure.core", "map");
        DistinctCombinationTypesFunction.DistinctVar = Clojure.RT.var("clojure.core", "distinct");
        DistinctCombinationTypesFunction.FirstVar = Clojure.RT.var("clojure.core", "first");
    }

    public DistinctCombinationTypesFunction()
              {
    }


    public override object invoke(object combination) {
        // The type table is narrowed to types named :single before any combination is generated,
        // so all-combis builds entries for those types only.
        var singleTypes = ((Clojure.IFn)DistinctCombinationTypesFunction.FilterVar.getRawRoot()).invoke(new IsSingleFunction(), ((Clojure.IFn)DistinctCombinationTypesFunction.TypeTableVar.getRawRoot()).invoke(combination));
        var combis = ((Clojure.IFn)DistinctCombinationTypesFunction.AllCombisVar.getRawRoot()).invoke(combination, singleTypes);
        // map first keeps the combination from each entry; distinct keeps the first occurrence of
        // each value and drops later equal ones, lazily.
        return ((Clojure.IFn)DistinctCombinationTypesFunction.DistinctVar.getRawRoot()).invoke(((Clojure.IFn)DistinctCombinationTypesFunction.MapVar.getRawRoot()).invoke(DistinctCombinationTypesFunction.FirstVar.getRawRoot(), combis));
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Zero-argument thunk for one step of a LazySeq. Source is the remaining input sequence, and
/// IteratorFunction is the function that wraps the rest into the next lazy step. Both must be set
/// before the LazySeq realizes this step.
/// </summary>
public class CombinationSeqState : Clojure.AFunction {
    internal static Clojure.Keyword CombiKeyword;
    internal static Clojure.Keyword CntKeyword;
    internal static Clojure.Keyword StrengthKeyword;
    internal static Clojure.Keyword CardsKeyword;
    internal static Clojure.Var ChunkFirstVar;
    internal static Clojure.Var CountVar;
    internal static Clojure.Var ChunkVar;
    internal static Clojure.Var ConsVar;
    internal static Clojure.Var ChunkConsVar;
    internal static Clojure.Var LessThanVar;
    internal static Clojure.Var ChunkBufferVar;
    internal static Clojure.Var UncheckedIncVar;
    internal static Clojure.Var ChunkedSeqVar;
    internal static Clojure.Var StrengthVar;
    internal static Clojure.Var IntVar;
    internal static Clojure.Var ChunkAppendVar;
    internal static Clojure.Var FirstVar;
    internal static Clojure.Var RestVar;
    internal static Clojure.Var SeqVar;
    internal static Clojure.Var ChunkRestVar;
    internal object Source;
    internal object IteratorFunction;

    static CombinationSeqState() {
        CombinationSeqState.CombiKeyword = Clojure.Keyword.intern((string)null, "combi");
        CombinationSeqState.CntKeyword = Clojure.Keyword.intern((string)null, "cnt");
        CombinationSeqState.StrengthKeyword = Clojure.Keyword.intern((string)null, "strength");
        CombinationSeqState.CardsKeyword = Clojure.Keyword.intern((string)null, "cards");
        CombinationSeqState.ChunkFirstVar = Clojure.RT.var("clojure.core", "chunk-first");
        CombinationSeqState.CountVar = Clojure.RT.var("clojure.core", "count");
        CombinationSeqState.ChunkVar = Clojure.RT.var("clojure.core", "chunk");
        CombinationSeqState.ConsVar = Clojure.RT.var("clojure.core", "cons");
        CombinationSeqState.ChunkConsVar = Clojure.RT.var("clojure.core", "chunk-cons");
        CombinationSeqState.LessThanVar = Clojure.RT.var("clojure.core", "<");
        CombinationSeqState.ChunkBufferVar = Clojure.RT.var("clojure.core", "chunk-buffer");
        CombinationSeqState.UncheckedIncVar = Clojure.RT.var("clojure.core", "unchecked-inc");
        CombinationSeqState.ChunkedSeqVar = Clojure.RT.var("clojure.core", "chunked-seq?");
        CombinationSeqState.StrengthVar = Clojure.RT.var("norsavel.big-two.combination", "-strength");
        CombinationSeqState.IntVar = Clojure.RT.var("clojure.core", "int");
        CombinationSeqState.ChunkAppendVar = Clojure.RT.var("clojure.core", "chunk-append");
        CombinationSeqState.FirstVar = Clojure.RT.var("clojure.core", "first");
        CombinationSeqState.RestVar = Clojure.RT.var("clojure.core", "rest");
        CombinationSeqState.SeqVar = Clojure.RT.var("clojure.core", "seq");
        CombinationSeqState.ChunkRestVar = Clojure.RT.var("clojure.core", "chunk-rest");
    }

    public CombinationSeqState()
              {
    }

    /// <summary>
    /// One step of the lazy map: the first combination as {:combi :cnt :strength}, then the rest.
    /// </summary>
    public override object invoke() {
        // seq turns an empty collection into null, so an exhausted or empty Source ends the
        // sequence here.
        Clojure.ISeq s = (Clojure.ISeq)((Clojure.IFn)CombinationSeqState.SeqVar.getRawRoot()).invoke(this.Source);
        if (s == null) {
            return null;
        }
        object combi = ((Clojure.IFn)CombinationSeqState.FirstVar.getRawRoot()).invoke(s);
        // :cnt is the number of entries in the combination's :cards, and :strength is -strength
        // called with the combination alone. Example: a combination with five cards and strength 3
        // becomes {:combi c :cnt 5 :strength 3}.
        object entry = Clojure.RT.mapUniqueKeys(CombinationSeqState.CombiKeyword, combi, CombinationSeqState.CntKeyword, (long)Clojure.RT.count(CombinationSeqState.CardsKeyword.invoke(combi)), CombinationSeqState.StrengthKeyword, ((Clojure.IFn)CombinationSeqState.StrengthVar.getRawRoot()).invoke(combi));
        // The tail is another LazySeq from IteratorFunction, so only the head is computed now and
        // each further element is built when it is reached.
        return ((Clojure.IFn)CombinationSeqState.ConsVar.getRawRoot()).invoke(entry, ((Clojure.IFn)this.IteratorFunction).invoke(((Clojure.IFn)CombinationSeqState.RestVar.getRawRoot()).invoke(s)));
    }


    /// <summary>
    /// LazySeq calls its thunk with no arguments, so only arity 0 is reported.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Wraps a sequence of combinations into a lazy sequence of {:combi :cnt :strength} maps, handing
/// itself to each CombinationSeqState so every later step is produced the same way.
/// </summary>
public class CombinationLazySeqFunction : Clojure.AFunction, Magic.Function<Clojure.LazySeq, object> {
    internal static Clojure.Keyword CombiKeyword;
    internal static Clojure.Keyword CntKeyword;
    internal static Clojure.Keyword StrengthKeyword;
    internal static Clojure.Keyword CardsKeyword;
    internal static Clojure.Var ChunkFirstVar;
    internal static Clojure.Var CountVar;
    internal static Clojure.Var ChunkVar;
    internal static Clojure.Var ConsVar;
    internal static Clojure.Var ChunkConsVar;
    internal static Clojure.Var LessThanVar;
    internal static Clojure.Var ChunkBufferVar;
    internal static Clojure.Var UncheckedIncVar;
    internal static Clojure.Var ChunkedSeqVar;
    internal static Clojure.Var StrengthVar;
    internal static Clojure.Var IntVar;
    internal static Clojure.Var ChunkAppendVar;
    internal static Clojure.Var FirstVar;
    internal static Clojure.Var RestVar;
    internal static Clojure.Var SeqVar;
    internal static Clojure.Var ChunkRestVar;

    static CombinationLazySeqFunction() {
        CombinationLazySeqFunction.CombiKeyword = Clojure.Keyword.intern((string)null, "combi");
        CombinationLazySeqFunction.CntKeyword = Clojure.Keyword.intern((string)null, "cnt");
        CombinationLazySeqFunction.StrengthKeyword = Clojure.Keyword.intern((string)null, "strength");
        CombinationLazySeqFunction.CardsKeyword = Clojure.Keyword.intern((string)null, "cards");
        CombinationLazySeqFunction.ChunkFirstVar = Clojure.RT.var("clojure.core", "chunk-first");
        CombinationLazySeqFunction.CountVar = Clojure.RT.var("clojure.core", "count");
        CombinationLazySeqFunction.ChunkVar = Clojure.RT.var("clojure.core", "chunk");
        CombinationLazySeqFunction.ConsVar = Clojure.RT.var("clojure.core", "cons");
        CombinationLazySeqFunction.ChunkConsVar = Clojure.RT.var("clojure.core", "chunk-cons");
        CombinationLazySeqFunction.LessThanVar = Clojure.RT.var("clojure.core", "<");
        CombinationLazySeqFunction.ChunkBufferVar = Clojure.RT.var("clojure.core", "chunk-buffer");
        CombinationLazySeqFunction.UncheckedIncVar = Clojure.RT.var("clojure.core", "unchecked-inc");
        CombinationLazySeqFunction.ChunkedSeqVar = Clojure.RT.var("clojure.core", "chunked-seq?");
        CombinationLazySeqFunction.StrengthVar = Clojure.RT.var("norsavel.big-two.combination", "-strength");
        CombinationLazySeqFunction.IntVar = Clojure.RT.var("clojure.core", "int");
        CombinationLazySeqFunction.ChunkAppendVar = Clojure.RT.var("clojure.core", "chunk-append");
        CombinationLazySeqFunction.FirstVar = Clojure.RT.var("clojure.core", "first");
        CombinationLazySeqFunction.RestVar = Clojure.RT.var("clojure.core", "rest");
        CombinationLazySeqFunction.SeqVar = Clojure.RT.var("clojure.core", "seq");
        CombinationLazySeqFunction.ChunkRestVar = Clojure.RT.var("clojure.core", "chunk-rest");
    }

    public CombinationLazySeqFunction()
              {
    }


    public virtual Clojure.LazySeq invokeTyped(object source) {
        var state = new CombinationSeqState();
        state.Source = source;
        // Points the state back at this function, which makes the tail of each step another lazy
        // sequence built by the same code.
        state.IteratorFunction = this;
        // Nothing from source is read until the LazySeq is first realized; each realized element
        // allocates one new state for the rest.
        return new Clojure.LazySeq((Clojure.IFn)state);
    }

    public override object invoke(object source) {
        return this.invokeTyped(source);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Comparator that orders in reverse by passing its arguments swapped to Util.compare. Example:
/// left 2, right 9 returns compare(9, 2) &gt; 0, so 9 sorts before 2.
/// </summary>
public class StrengthComparer : Clojure.AFunction, Magic.Function<int, object, object> {

    public StrengthComparer()
              {
    }


    /// <summary>
    /// No null or type checks happen here; both arguments go straight to Util.compare, which
    /// handles numbers as well as vectors used as keys.
    /// </summary>
    public virtual int invokeTyped(object left, object right) {
        return Clojure.Util.compare(right, left);
    }

    public override object invoke(object left, object right) {
        return (object)invokeTyped(left, right);
    }

    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// One-argument function that orders combinations by card count, then by strength, both descending.
/// </summary>
public class SortCombinationsByStrength : Clojure.AFunction {
    internal static Clojure.Keyword CombiKeyword;
    internal static Clojure.Keyword CntKeyword;
    internal static Clojure.Keyword StrengthKeyword;
    internal static Clojure.Keyword CardsKeyword;
    internal static Clojure.Var ChunkFirstVar;
    internal static Clojure.Var SortByVar;
    internal static Clojure.Var CountVar;
    internal static Clojure.Var ChunkVar;
    internal static Clojure.Var ConsVar;
    internal static Clojure.Var JuxtVar;
    internal static Clojure.Var ChunkConsVar;
    internal static Clojure.Var LessThanVar;
    internal static Clojure.Var ChunkBufferVar;
    internal static Clojure.Var UncheckedIncVar;
    internal static Clojure.Var MapVar;
    internal static Clojure.Var ChunkedSeqVar;
    internal static Clojure.Var StrengthVar;
    internal static Clojure.Var IntVar;
    internal static Clojure.Var ChunkAppendVar;
    internal static Clojure.Var FirstVar;
    internal static Clojure.Var RestVar;
    internal static Clojure.Var SeqVar;
    internal static Clojure.Var ChunkRestVar;

    static SortCombinationsByStrength() {
        SortCombinationsByStrength.CombiKeyword = Clojure.Keyword.intern((string)null, "combi");
        SortCombinationsByStrength.CntKeyword = Clojure.Keyword.intern((string)null, "cnt");
        SortCombinationsByStrength.StrengthKeyword = Clojure.Keyword.intern((string)null, "strength");
        SortCombinationsByStrength.CardsKeyword = Clojure.Keyword.intern((string)null, "cards");
        SortCombinationsByStrength.ChunkFirstVar = Clojure.RT.var("clojure.core", "chunk-first");
        SortCombinationsByStrength.SortByVar = Clojure.RT.var("clojure.core", "sort-by");
        SortCombinationsByStrength.CountVar = Clojure.RT.var("clojure.core", "count");
        SortCombinationsByStrength.ChunkVar = Clojure.RT.var("clojure.core", "chunk");
        SortCombinationsByStrength.ConsVar = Clojure.RT.var("clojure.core", "cons");
        SortCombinationsByStrength.JuxtVar = Clojure.RT.var("clojure.core", "juxt");
        SortCombinationsByStrength.ChunkConsVar = Clojure.RT.var("clojure.core", "chunk-cons");
        SortCombinationsByStrength.LessThanVar = Clojure.RT.var("clojure.core", "<");
        SortCombinationsByStrength.ChunkBufferVar = Clojure.RT.var("clojure.core", "chunk-buffer");
        SortCombinationsByStrength.UncheckedIncVar = Clojure.RT.var("clojure.core", "unchecked-inc");
        SortCombinationsByStrength.MapVar = Clojure.RT.var("clojure.core", "map");
        SortCombinationsByStrength.ChunkedSeqVar = Clojure.RT.var("clojure.core", "chunked-seq?");
        SortCombinationsByStrength.StrengthVar = Clojure.RT.var("norsavel.big-two.combination", "-strength");
        SortCombinationsByStrength.IntVar = Clojure.RT.var("clojure.core", "int");
        SortCombinationsByStrength.ChunkAppendVar = Clojure.RT.var("clojure.core", "chunk-append");
        SortCombinationsByStrength.FirstVar = Clojure.RT.var("clojure.core", "first");
        SortCombinationsByStrength.RestVar = Clojure.RT.var("clojure.core", "rest");
        SortCombinationsByStrength.SeqVar = Clojure.RT.var("clojure.core", "seq");
        SortCombinationsByStrength.ChunkRestVar = Clojure.RT.var("clojure.core", "chunk-rest");
    }

    public SortCombinationsByStrength()
              {
    }


    public override object invoke(object combis) {
        Clojure.IFn iterate = ((Clojure.IFn)(new CombinationLazySeqFunction()));
        // Each combination is paired lazily with its card count and strength, so -strength runs
        // once per combination rather than in every comparison.
        var withStrength = ((Clojure.IFn)(object)iterate).invoke(combis);
        // juxt builds the key [cnt strength], so card count dominates and strength only breaks
        // ties.
        var keyFn = ((Clojure.IFn)SortCombinationsByStrength.JuxtVar.getRawRoot()).invoke(SortCombinationsByStrength.CntKeyword, SortCombinationsByStrength.StrengthKeyword);
        // Example: keys [5 2], [1 9] and [5 4] sort as [5 4], [5 2], [1 9]. The reversed
        // comparator puts larger keys first, and equal counts fall back to strength. sort-by
        // realizes the whole lazy sequence at this point.
        var sorted = ((Clojure.IFn)SortCombinationsByStrength.SortByVar.getRawRoot()).invoke(keyFn, new StrengthComparer(), withStrength);
        // The sorted maps are turned back into their :combi values lazily, in sorted order.
        return ((Clojure.IFn)SortCombinationsByStrength.MapVar.getRawRoot()).invoke(SortCombinationsByStrength.CombiKeyword, sorted);
    }

    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

namespace norsavel.big_two.combination {
    /// <summary>
    /// Operations a combination value offers. _strength has a zero-argument overload and a
    /// one-argument overload, and _rank takes one argument.
    /// </summary>
    public interface Combination {
        object _type_table();
        object _type();
        object ComputeRank();
        object _rank(object p0);
        object _strength();
        object _strength(object p0);
    }

    /// <summary>
    /// Operations a hand value offers; each takes one argument.
    /// </summary>
    public interface Hand {
        object _contains_QMARK_(object p0);
        object _minus(object p0);
    }
}
