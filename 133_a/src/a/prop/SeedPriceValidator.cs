namespace a.prop
{
	/// <summary>
	/// The Vars and keywords listed here show what this validator draws on. It reads the seed's
	/// price type and price, checks the sale flag and the limit, applies the price rule, deducts
	/// the user's balance or gems, and turns the seed into a prop.
	/// </summary>
	public class SeedPriceValidator : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Keyword Response = global::clojure.lang.Keyword.intern((string) null, "response");

		internal static readonly global::clojure.lang.Keyword EntityId = global::clojure.lang.Keyword.intern("db", "eid");

		internal static readonly global::clojure.lang.Keyword GemPriceType = global::clojure.lang.Keyword.intern("price.type", "gem");

		internal static readonly global::clojure.lang.Keyword InEffectUsedProps = global::clojure.lang.Keyword.intern((string) null, "in-effect-used-props");

		internal static readonly global::clojure.lang.Keyword UserGem = global::clojure.lang.Keyword.intern("user", "gem");

		internal static readonly global::clojure.lang.Keyword PropId = global::clojure.lang.Keyword.intern("prop", "id");

		internal static readonly global::clojure.lang.Keyword SeedSale = global::clojure.lang.Keyword.intern("seed", "sale?");

		internal static readonly global::clojure.lang.Keyword NonePriceType = global::clojure.lang.Keyword.intern("price.type", "none");

		internal static readonly global::clojure.lang.Keyword Db = global::clojure.lang.Keyword.intern((string) null, "db");

		internal static readonly global::clojure.lang.Keyword BuyFn = global::clojure.lang.Keyword.intern("seed.fn", "buy");

		internal static readonly global::clojure.lang.Keyword UserBalance = global::clojure.lang.Keyword.intern("user", "balance");

		internal static readonly global::clojure.lang.Keyword SeedId = global::clojure.lang.Keyword.intern("seed", "id");

		internal static readonly global::clojure.lang.Keyword SeedCount = global::clojure.lang.Keyword.intern("seed", "count");

		internal static readonly global::clojure.lang.Keyword Reason = global::clojure.lang.Keyword.intern((string) null, "reason");

		internal static readonly global::clojure.lang.Keyword NotFound = global::clojure.lang.Keyword.intern((string) null, "not-found");

		internal static readonly global::clojure.lang.Keyword SeedPriceType = global::clojure.lang.Keyword.intern("seed", "price-type");

		internal static readonly global::clojure.lang.Keyword Effects = global::clojure.lang.Keyword.intern((string) null, "effects");

		internal static readonly global::clojure.lang.Keyword UserName = global::clojure.lang.Keyword.intern("user", "name");

		internal static readonly global::clojure.lang.Keyword UpdateAccumulatedStoreFn = global::clojure.lang.Keyword.intern("user.fn", "update-accumulated-store");

		internal static readonly global::clojure.lang.Keyword NotSale = global::clojure.lang.Keyword.intern((string) null, "not-sale?");

		internal static readonly global::clojure.lang.Keyword SeedPrice = global::clojure.lang.Keyword.intern("seed", "price");

		internal static readonly global::clojure.lang.Keyword UsableProps = global::clojure.lang.Keyword.intern((string) null, "useable-props");

		internal static readonly global::clojure.lang.Keyword WuxingPriceType = global::clojure.lang.Keyword.intern("price.type", "wuxing");

		internal static readonly global::clojure.lang.Keyword Entity = global::clojure.lang.Keyword.intern((string) null, "entity");

		internal static readonly global::clojure.lang.Keyword User = global::clojure.lang.Keyword.intern((string) null, "user");

		internal static readonly global::clojure.lang.Keyword UserInfo = global::clojure.lang.Keyword.intern("user", "info");

		internal static readonly global::clojure.lang.Var AssertLimitVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-limit");

		internal static readonly global::clojure.lang.Var MergeVar = global::clojure.lang.RT.var("clojure.core", "merge");

		internal static readonly global::clojure.lang.Var MinusVar = global::clojure.lang.RT.var("clojure.core", "-");

		internal static readonly global::clojure.lang.Var UpdateVar = global::clojure.lang.RT.var("clojure.core", "update");

		/// <summary>
		/// This is a conversion from seed to prop, resolved when the call is made.
		/// </summary>
		internal static readonly global::clojure.lang.Var SeedToPropVar = global::clojure.lang.RT.var("nornerio.prop.core", "seed->prop");

		internal static readonly global::clojure.lang.Var ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");

		internal static readonly global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");

		internal static readonly global::clojure.lang.Var EqualVar = global::clojure.lang.RT.var("clojure.core", "=");

		internal static readonly global::clojure.lang.Var IsSeqVar = global::clojure.lang.RT.var("clojure.core", "seq?");

		internal static readonly global::clojure.lang.Var MergeWithVar = global::clojure.lang.RT.var("clojure.core", "merge-with");

		internal static readonly global::clojure.lang.Var AssertExVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-ex");

		/// <summary>
		/// Price checks go through the multimethod, so a new price type needs a method registered,
		/// not a change here.
		/// </summary>
		internal static readonly global::clojure.lang.Var AssertPriceVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-price");

		internal static readonly global::clojure.lang.Var LessThanVar = global::clojure.lang.RT.var("clojure.core", "<");

		public SeedPriceValidator() : base()
		{
		}

		/// <summary>
		/// The only shown entry point for this validator takes two arguments.
		/// </summary>
		override public bool HasArity(int arity)
		{
			if (((int) arity) != 2)
			{
				return false;
			}
			return true;
		}
	}
}
