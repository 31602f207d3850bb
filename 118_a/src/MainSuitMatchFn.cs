/*
 * Decides whether a card counts as main. It returns true when the card's num appears in
 * constant-main-order, whatever its suit. Otherwise it returns whether the card's suit equals
 * main-suit. Options and the card may each be a map or a seq of alternating keys and values, and
 * they are converted the same way as in CardOrderFn.
 */
using clojure.lang;

public class MainSuitMatchFn : AFunction
{
	internal static Keyword SuitKey = Keyword.intern(null, "suit");

	internal static Keyword NumKey = Keyword.intern(null, "num");

	internal static Keyword MainSuitKey = Keyword.intern(null, "main-suit");

	internal static Keyword ConstantMainOrderKey = Keyword.intern(null, "constant-main-order");

	internal static Var SomeVar = RT.var("clojure.core", "some");

	internal static Var SeqVar = RT.var("clojure.core", "seq");

	internal static Var EqualsVar = RT.var("clojure.core", "=");

	internal static Var SeqPredVar = RT.var("clojure.core", "seq?");

	public override object invoke(object state, object card)
	{
		object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(state);
		object options = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? ((object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state as ISeq))) : state);
		object mainSuit = RT.get(options, MainSuitKey);
		object constantMainOrder = RT.get(options, ConstantMainOrderKey);
		object isCardSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(card);
		object cardMap = ((isCardSeq is bool ? (bool)isCardSeq : isCardSeq != null) ? ((object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(card as ISeq))) : card);
		object suit = RT.get(cardMap, SuitKey);
		object num = RT.get(cardMap, NumKey);
		IFn some = (IFn)SomeVar.getRawRoot();
		EqualsNumFn matchesNum = new EqualsNumFn
		{
			num = num
		};
		// some returns the first truthy result of =, which is true, or nil when no entry matches
		// or when constant-main-order is empty or nil.
		object constantMatch = some.invoke(matchesNum, constantMainOrder);
		// The suit decides only when no constant entry matched, so a num listed in
		// constant-main-order still gives true under a non-main suit.
		return (constantMatch is bool ? (bool)constantMatch : constantMatch != null) ? constantMatch : ((IFn)EqualsVar.getRawRoot()).invoke(suit, mainSuit);
	}

	public override bool HasArity(int c)
	{
		if (c != 2)
		{
			return false;
		}
		return true;
	}
}
