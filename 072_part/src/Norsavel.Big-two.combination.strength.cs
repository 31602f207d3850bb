/*
 * Defines the functions of a Clojure namespace that scores Big Two card combinations, hosted on
 * the ClojureCLR runtime. Initialize runs one type expression and then twenty strength
 * expressions, in order. Each AFunction subclass resolves its keywords and Vars once, in its
 * static constructor. It reads each Var's current root with getRawRoot on every call, so a
 * redefined Var takes effect without rebuilding the function. The percentile helpers read the
 * percentile-name-range Var, and the per-combination strength functions add a score to the
 * perc-min Var's lower bound for that combination.
 */
using clojure.lang;

public static class CombinationStrengthInit
{
	/// <summary>
	/// Evaluates type_expr_0 and then strength_expr_0 through strength_expr_19, one after another
	/// with nothing in between; an exception from any eval stops the ones after it.
	/// </summary>
	public static void Initialize()
	{
		norsavel.big_two.combination.type_expr_0.eval();
		norsavel.big_two.combination.strength_expr_0.eval();
		norsavel.big_two.combination.strength_expr_1.eval();
		norsavel.big_two.combination.strength_expr_2.eval();
		norsavel.big_two.combination.strength_expr_3.eval();
		norsavel.big_two.combination.strength_expr_4.eval();
		norsavel.big_two.combination.strength_expr_5.eval();
		norsavel.big_two.combination.strength_expr_6.eval();
		norsavel.big_two.combination.strength_expr_7.eval();
		norsavel.big_two.combination.strength_expr_8.eval();
		norsavel.big_two.combination.strength_expr_9.eval();
		norsavel.big_two.combination.strength_expr_10.eval();
		norsavel.big_two.combination.strength_expr_11.eval();
		norsavel.big_two.combination.strength_expr_12.eval();
		norsavel.big_two.combination.strength_expr_13.eval();
		norsavel.big_two.combination.strength_expr_14.eval();
		norsavel.big_two.combination.strength_expr_15.eval();
		norsavel.big_two.combination.strength_expr_16.eval();
		norsavel.big_two.combination.strength_expr_17.eval();
		norsavel.big_two.combination.strength_expr_18.eval();
		norsavel.big_two.combination.strength_expr_19.eval();
	}

}


/// <summary>
/// Zero-argument function that calls clojure.core/refer with the symbol clojure.core and returns
/// null.
/// </summary>
public class ReferCoreFn : AFunction{
	internal static Var ReferVar;

	static ReferCoreFn() {
		ReferVar = RT.var("clojure.core", "refer");
	}

	public ReferCoreFn() {
	}

	public override object invoke() {
		// Pushes an empty binding frame so refer runs in its own frame; the finally block pops it
		// even when refer throws, which keeps the thread's binding stack balanced.
		Var.pushThreadBindings(PersistentArrayMap.EMPTY);
		try {
			((IFn)ReferVar.getRawRoot()).invoke((object)Symbol.intern((string)null, "clojure.core"));
			return null;}
		finally {
			Var.popThreadBindings();
		}
	}

	/// <summary>
	/// Only the zero-argument form is supported; every other arity reports false.
	/// </summary>
	public override bool HasArity(int ___arity) {
		if (___arity != 0) {
			return false;
		}
		return true;
	}
}

public class CoreVarHolder : AFunction{
	internal static Var DerefVar;
	internal static Var CommuteVar;
	internal static Var ConjVar;

	static CoreVarHolder() {
		DerefVar = RT.var("clojure.core", "deref");
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
	}

	public CoreVarHolder() {
	}

	public override object invoke() {
		// Dereferencing the *loaded-libs* Var yields the ref, and commute applies conj to it; as
		// with any commute, this must run inside a transaction.
		return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern((string)null, "norsavel.big-two.combination.strength"));
	}

	public override bool HasArity(int ___arity) {
		if (___arity != 0) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Two-argument reducing step that indexes items by their :name value.
/// </summary>
public class AssocNameFn : AFunction{
	internal static Keyword NameKeyword;
	internal static Var AssocVar;

	static AssocNameFn() {
		NameKeyword = Keyword.intern((string)null, "name");
		AssocVar = RT.var("clojure.core", "assoc");
	}

	public AssocNameFn() {
	}

	public override object invoke(object acc, object t) {
		// Builds (assoc acc (:name t) t). For example, acc {} and t {:name :flush} gives {:flush
		// {:name :flush}}. A second item with the same name replaces the first.
		return (object)((IFn)AssocVar.getRawRoot()).invoke((object)acc, (object)((IFn)(object)NameKeyword).invoke((object)t), (object)t);
	}

	public override bool HasArity(int ___arity) {
		if (___arity != 2) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Returns the :min bound of the percentile range selected by t, as a double.
/// </summary>
public class MinPercentileFn : AFunction, Magic.Function<double, object> {
	internal static Keyword MinKeyword;
	internal static Var PercentileNameRangeVar;
	internal static Var DoubleVar;

	static MinPercentileFn() {
		MinKeyword = Keyword.intern((string)null, "min");
		PercentileNameRangeVar = RT.var("norsavel.big-two.combination.strength", "percentile-name-range");
		DoubleVar = RT.var("clojure.core", "double");
	}

	public MinPercentileFn() {
	}

	public double invokeTyped(object t) {
		// t is invoked with the percentile-name-range map as its argument, so t must be callable,
		// such as a keyword. For example, with t = :flush and a map of {:flush {:min 0.5 :max
		// 0.75}}, this takes :min of {:min 0.5 :max 0.75} and returns 0.5.
		return (double)(RT.doubleCast(((IFn)(object)MinKeyword).invoke(((IFn)t).invoke(PercentileNameRangeVar.getRawRoot()))));}

	public override object invoke(object t) {
		return (object)invokeTyped(t);}

	public override bool HasArity(int ___arity) {
		if (___arity != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Same lookup as MinPercentileFn, but reads :max; with the example above it returns 0.75.
/// </summary>
public class MaxPercentileFn : AFunction, Magic.Function<double, object> {
	internal static Keyword MaxKeyword;
	internal static Var PercentileNameRangeVar;
	internal static Var DoubleVar;

	static MaxPercentileFn() {
		MaxKeyword = Keyword.intern((string)null, "max");
		PercentileNameRangeVar = RT.var("norsavel.big-two.combination.strength", "percentile-name-range");
		DoubleVar = RT.var("clojure.core", "double");
	}

	public MaxPercentileFn() {
	}

	public double invokeTyped(object t) {
		return (double)(RT.doubleCast(((IFn)(object)MaxKeyword).invoke(((IFn)t).invoke(PercentileNameRangeVar.getRawRoot()))));}

	public override object invoke(object t) {
		return (object)invokeTyped(t);}

	public override bool HasArity(int ___arity) {
		if (___arity != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Returns the width of the percentile range for t, computed as :max minus :min.
/// </summary>
public class PercentileRangeFn : AFunction{
	internal static Keyword MinKeyword;
	internal static Keyword MaxKeyword;
	internal static Var PercentileNameRangeVar;
	internal static Var SubtractVar;

	static PercentileRangeFn() {
		MinKeyword = Keyword.intern((string)null, "min");
		MaxKeyword = Keyword.intern((string)null, "max");
		PercentileNameRangeVar = RT.var("norsavel.big-two.combination.strength", "percentile-name-range");
		SubtractVar = RT.var("clojure.core", "-");
	}

	public PercentileRangeFn() {
	}

	public override object invoke(object t) {
		// The range entry is looked up once and reused for both bounds.
		object pnr = ((IFn)t).invoke(PercentileNameRangeVar.getRawRoot());
		// Uses clojure.core/- and does not cast the result, so its numeric type follows the
		// bounds; 0.75 and 0.5 give 0.25.
		return (object)((IFn)SubtractVar.getRawRoot()).invoke((object)((IFn)(object)MaxKeyword).invoke((object)pnr), (object)((IFn)(object)MinKeyword).invoke((object)pnr));
	}

	public override bool HasArity(int ___arity) {
		if (___arity != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Scores one card: the card's number and suit strengths are summed and scaled by the span of __r
/// relative to the strongest possible card.
/// </summary>
public class WeightedCardScoreFn : AFunction, Magic.Function<double, object, object, object, object> {
	internal static Keyword SuitKeyword;
	internal static Keyword NumKeyword;
	internal static Keyword ScoreKeyword;
	internal static Keyword TwoKeyword;
	internal static Keyword AceKeyword;
	internal static Var PercRangeVar;
	internal static Var DivideVar;
	internal static Var DoubleVar;
	internal static Var AddVar;
	internal static Var MultiplyVar;

	static WeightedCardScoreFn() {
		SuitKeyword = Keyword.intern((string)null, "suit");
		NumKeyword = Keyword.intern((string)null, "num");
		ScoreKeyword = Keyword.intern((string)null, "s");
		TwoKeyword = Keyword.intern((string)null, "2");
		AceKeyword = Keyword.intern((string)null, "a");
		PercRangeVar = RT.var("norsavel.big-two.combination.strength", "perc-range");
		DivideVar = RT.var("clojure.core", "/");
		DoubleVar = RT.var("clojure.core", "double");
		AddVar = RT.var("clojure.core", "+");
		MultiplyVar = RT.var("clojure.core", "*");
	}

	public WeightedCardScoreFn() {
	}

	public double invokeTyped(object t, object ss, object __r, object card) {
		// t maps a card's :num to its strength, and ss maps its :suit to its strength.
		object numStrength = ((IFn)t).invoke((object)NumKeyword.invoke(card));
		object suitStrength = ((IFn)ss).invoke((object)SuitKeyword.invoke(card));
		// perc-range is applied to __r to get the span that scores are spread over.
		object possibleNums = (object)((IFn)PercRangeVar.getRawRoot()).invoke((object)__r);
		object strongestNum = TwoKeyword.invoke(t);
		// The top number strength is t's :2 entry, or t's :a entry when :2 is nil or false. Adding
		// ss's :s entry gives the largest value numStrength plus suitStrength can take.
		object fastAndStrongerCardStrength = (object)((IFn)AddVar.getRawRoot()).invoke((strongestNum is bool ? (bool)strongestNum : strongestNum != null) ? strongestNum : AceKeyword.invoke(t), (object)ScoreKeyword.invoke(ss));
		// The result is (possibleNums / maximum) * (numStrength + suitStrength). For example, take
		// span 0.2, :2 = 13, :s = 3, a card number strength of 10 and a suit strength of 2. That
		// gives 0.2 / 16 * 12 = 0.15. The strongest card therefore scores the full span.
		return (double)(RT.doubleCast((object)((IFn)MultiplyVar.getRawRoot()).invoke((object)((IFn)DivideVar.getRawRoot()).invoke((object)possibleNums, fastAndStrongerCardStrength), (object)((IFn)AddVar.getRawRoot()).invoke((object)numStrength, suitStrength))));
	}

	public override object invoke(object t, object ss, object __r, object card) {
		return (object)invokeTyped(t, ss, __r, card);}

	public override bool HasArity(int ___arity) {
		if (___arity != 4) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Places a score t inside the flush band by adding it to (perc-min :flush). For example, a minimum
/// of 0.5 and t = 0.15 gives 0.65.
/// </summary>
public class FlushStrengthFn : AFunction {
	internal static Keyword FlushKeyword;
	internal static Var PercMinVar;
	internal static Var AddVar;

	static FlushStrengthFn() {
		FlushKeyword = Keyword.intern((string)null, "flush");
		PercMinVar = RT.var("norsavel.big-two.combination.strength", "perc-min");
		AddVar = RT.var("clojure.core", "+");
	}

	public FlushStrengthFn() {
	}

	public override object invoke(object t) {
		return (object)((IFn)AddVar.getRawRoot()).invoke((object)((IFn)PercMinVar.getRawRoot()).invoke((object)FlushKeyword), t);
	}

	public override bool HasArity(int ___arity) {
		if (___arity != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Same offset as FlushStrengthFn, but uses the :full-house minimum.
/// </summary>
public class FullHouseStrengthFn : AFunction {
	internal static Keyword FullHouseKeyword;
	internal static Var PercMinVar;
	internal static Var AddVar;

	static FullHouseStrengthFn() {
		FullHouseKeyword = Keyword.intern((string)null, "full-house");
		PercMinVar = RT.var("norsavel.big-two.combination.strength", "perc-min");
		AddVar = RT.var("clojure.core", "+");
	}

	public FullHouseStrengthFn() {
	}

	public override object invoke(object t) {
		return (object)((IFn)AddVar.getRawRoot()).invoke((object)((IFn)PercMinVar.getRawRoot()).invoke((object)FullHouseKeyword), t);
	}

	public override bool HasArity(int ___arity) {
		if (___arity != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Same offset as FlushStrengthFn, but uses the :four-of-a-kind minimum.
/// </summary>
public class FourOfAKindStrengthFn : AFunction {
	internal static Keyword FourOfAKindKeyword;
	internal static Var PercMinVar;
	internal static Var AddVar;

	static FourOfAKindStrengthFn() {
		FourOfAKindKeyword = Keyword.intern((string)null, "four-of-a-kind");
		PercMinVar = RT.var("norsavel.big-two.combination.strength", "perc-min");
		AddVar = RT.var("clojure.core", "+");
	}

	public FourOfAKindStrengthFn() {
	}

	public override object invoke(object t) {
		return (object)((IFn)AddVar.getRawRoot()).invoke((object)((IFn)PercMinVar.getRawRoot()).invoke((object)FourOfAKindKeyword), t);
	}

	public override bool HasArity(int ___arity) {
		if (___arity != 1) {
			return false;
		}
		return true;
	}
}

/// <summary>
/// Same offset as FlushStrengthFn, but uses the :straight-flush minimum.
/// </summary>
public class StraightFlushStrengthFn : AFunction {
	internal static Keyword StraightFlushKeyword;
	internal static Var PercMinVar;
	internal static Var AddVar;

	static StraightFlushStrengthFn() {
		StraightFlushKeyword = Keyword.intern((string)null, "straight-flush");
		PercMinVar = RT.var("norsavel.big-two.combination.strength", "perc-min");
		AddVar = RT.var("clojure.core", "+");
	}

	public StraightFlushStrengthFn() {
	}

	/// <summary>
	/// The addition goes through clojure.core/+, so the result is not cast to double, unlike the
	/// percentile functions.
	/// </summary>
	public override object invoke(object t) {
		return (object)((IFn)AddVar.getRawRoot()).invoke((object)((IFn)PercMinVar.getRawRoot()).invoke((object)StraightFlushKeyword), t);
	}

	public override bool HasArity(int ___arity) {
		if (___arity != 1) {
			return false;
		}
		return true;
	}
}
