/*
 * Checks whether a context's user can pay a seed's gem price. It reads :seed/price from the seed
 * and :user/gem from the context's :user map, then calls assert-ex with the verdict and a
 * :gem-not-enough report. The seed, the context and the user may each arrive as a seq of
 * alternating keys and values, and each is turned into a map before lookup.
 */
namespace nornerio.prop
{
	/// <summary>
	/// This is the same check as the wuxing rule, but it is made against the user's gem count
	/// instead of balance.
	/// </summary>
	public class GemPriceRule : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Keyword UserGem = global::clojure.lang.Keyword.intern("user", "gem");

		internal static readonly global::clojure.lang.Keyword Reason = global::clojure.lang.Keyword.intern((string) null, "reason");

		internal static readonly global::clojure.lang.Keyword GemNotEnough = global::clojure.lang.Keyword.intern((string) null, "gem-not-enough");

		internal static readonly global::clojure.lang.Keyword SeedPrice = global::clojure.lang.Keyword.intern("seed", "price");

		internal static readonly global::clojure.lang.Keyword User = global::clojure.lang.Keyword.intern((string) null, "user");

		internal static readonly global::clojure.lang.Var NotVar = global::clojure.lang.RT.var("clojure.core", "not");

		internal static readonly global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");

		internal static readonly global::clojure.lang.Var IsSeqVar = global::clojure.lang.RT.var("clojure.core", "seq?");

		internal static readonly global::clojure.lang.Var AssertExVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-ex");

		internal static readonly global::clojure.lang.Var LessThanVar = global::clojure.lang.RT.var("clojure.core", "<");

		public GemPriceRule() : base()
		{
		}

		override public object invoke(object seed, object context)
		{
			object seedIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(seed);
			// A seq such as (:seed/price 5) becomes the map {:seed/price 5}. A map or nil is used
			// as it is, and RT.get on nil gives nil.
			object seedMap = ((seedIsSeq is bool ? (bool) seedIsSeq : seedIsSeq != null) ? ((object) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) seed))) : seed);
			object price = clojure.lang.RT.get(seedMap, ((object) SeedPrice));
			object contextIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(context);
			object contextMap = ((contextIsSeq is bool ? (bool) contextIsSeq : contextIsSeq != null) ? ((object) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) context))) : context);
			// A missing :user key leaves user nil, so userMap is nil and the gem count falls back
			// to 0 below.
			object user = clojure.lang.RT.get(contextMap, ((object) User));
			object userIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(user);
			object userMap = ((userIsSeq is bool ? (bool) userIsSeq : userIsSeq != null) ? ((object) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) user))) : user);
			// A missing gem count counts as 0. For example, a price of 5 with no gems fails.
			object gem = clojure.lang.RT.get(userMap, ((object) UserGem), ((object) 0L));
			clojure.lang.IFn assertEx = ((clojure.lang.IFn) AssertExVar.getRawRoot());
			// The check fails only when gems are strictly below the price, and a nil price always
			// passes. For example, 5 gems against a price of 5 passes.
			object notEnough = ((price is bool ? (bool) price : price != null) ? ((object) ((clojure.lang.IFn) LessThanVar.getRawRoot()).invoke(gem, price)) : price);
			// The first argument is True when notEnough is nil or false. For example, 3 gems
			// against a price of 5 gives (< 3 5) true and so False. The report carries both gem
			// and price, and assert-ex's result is returned.
			return assertEx.invoke((!(notEnough is bool ? (bool) notEnough : notEnough != null) ? ((object) Magic.Constants.True) : ((object) Magic.Constants.False)), ((object) clojure.lang.RT.mapUniqueKeys(new object[] {((object) Reason), ((object) GemNotEnough), ((object) UserGem), ((object) gem), ((object) SeedPrice), ((object) price)})));
		}

		override public bool HasArity(int arity)
		{
			// Only a call with both seed and context is accepted.
			if (arity != 2)
			{
				return false;
			}
			return true;
		}
	}
}
