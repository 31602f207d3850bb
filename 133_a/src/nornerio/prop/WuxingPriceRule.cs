/*
 * A two-argument price check that reads the seed's :seed/price and the :user/balance of the
 * context's :user. It gives assert-ex a pass flag that is false when a price is set and the
 * balance is below it. Along with the flag goes a map holding :reason :balance-not-enough, the
 * balance and the price. Whatever assert-ex returns is returned. Seed, context and user may each
 * arrive as a map or as a seq of alternating keys and values.
 */
namespace nornerio.prop
{
	public class WuxingPriceRule : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Keyword BalanceNotEnough = global::clojure.lang.Keyword.intern((string) null, "balance-not-enough");

		internal static readonly global::clojure.lang.Keyword UserBalance = global::clojure.lang.Keyword.intern("user", "balance");

		internal static readonly global::clojure.lang.Keyword Reason = global::clojure.lang.Keyword.intern((string) null, "reason");

		internal static readonly global::clojure.lang.Keyword SeedPrice = global::clojure.lang.Keyword.intern("seed", "price");

		internal static readonly global::clojure.lang.Keyword User = global::clojure.lang.Keyword.intern((string) null, "user");

		internal static readonly global::clojure.lang.Var NotVar = global::clojure.lang.RT.var("clojure.core", "not");

		internal static readonly global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");

		internal static readonly global::clojure.lang.Var IsSeqVar = global::clojure.lang.RT.var("clojure.core", "seq?");

		internal static readonly global::clojure.lang.Var AssertExVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-ex");

		internal static readonly global::clojure.lang.Var LessThanVar = global::clojure.lang.RT.var("clojure.core", "<");

		public WuxingPriceRule() : base()
		{
		}

		override public object invoke(object seed, object context)
		{
			object seedIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(seed);
			// A seq is turned into a hash map of its alternating keys and values, so (:seed/price
			// 50) and {:seed/price 50} read alike; any other value is used as it is.
			object seedMap = ((seedIsSeq is bool ? (bool) seedIsSeq : seedIsSeq != null) ? ((object) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) seed))) : seed);
			object price = clojure.lang.RT.get(seedMap, ((object) SeedPrice));
			object contextIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(context);
			object contextMap = ((contextIsSeq is bool ? (bool) contextIsSeq : contextIsSeq != null) ? ((object) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) context))) : context);
			object user = clojure.lang.RT.get(contextMap, ((object) User));
			object userIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(user);
			object userMap = ((userIsSeq is bool ? (bool) userIsSeq : userIsSeq != null) ? ((object) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) user))) : user);
			// A balance that is left out counts as 0, so a user without :user/balance fails
			// against any set price.
			object balance = clojure.lang.RT.get(userMap, ((object) UserBalance), ((object) 0L));
			clojure.lang.IFn assertEx = ((clojure.lang.IFn) AssertExVar.getRawRoot());
			// A nil or false price leaves notEnough falsy, so the check passes when there is no
			// price. With balance 30 and price 50, 30 < 50 is true and assert-ex receives False.
			object notEnough = ((price is bool ? (bool) price : price != null) ? ((object) ((clojure.lang.IFn) LessThanVar.getRawRoot()).invoke(balance, price)) : price);
			return assertEx.invoke((!(notEnough is bool ? (bool) notEnough : notEnough != null) ? ((object) Magic.Constants.True) : ((object) Magic.Constants.False)), ((object) clojure.lang.RT.mapUniqueKeys(new object[] {((object) Reason), ((object) BalanceNotEnough), ((object) UserBalance), ((object) balance), ((object) SeedPrice), ((object) price)})));
		}

		override public bool HasArity(int arity)
		{
			if (arity != 2)
			{
				return false;
			}
			return true;
		}
	}
}
