/*
 * Turns a buy request into a response and a set of database effects: the context and the request
 * are normalized to maps, the seed is found through the context's entity function, and the found,
 * sale, limit and price checks run through the shared assert functions before anything is built.
 * Only after they pass are the prop and the payment made, and both are returned as transaction
 * vectors under :db in the effects, the :seed.fn/buy vector ahead of the accumulated-store update.
 * A failing check stops the call before any effect is formed.
 */
namespace nornerio.prop
{
	/// <summary>
	/// The Vars and keywords listed here show what this handler draws on. It reads the seed's
	/// price type and price, checks the sale flag and the limit, applies the price rule, deducts
	/// the user's balance or gems, and turns the seed into a prop.
	/// </summary>
	public class BuyPropHandler : clojure.lang.AFunction
	{
		/// <summary>
		/// Keyword.intern hands back the same instance for the same namespace and name, so these
		/// keywords match keywords made anywhere else in the program.
		/// </summary>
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

		/// <summary>
		/// RT.var resolves each Var once when the class loads, but its value is read with
		/// getRawRoot on every call, so a later change to the Var's root is seen here.
		/// </summary>
		internal static readonly global::clojure.lang.Var AssertLimitVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-limit");

		internal static readonly global::clojure.lang.Var MergeVar = global::clojure.lang.RT.var("clojure.core", "merge");

		internal static readonly global::clojure.lang.Var MinusVar = global::clojure.lang.RT.var("clojure.core", "-");

		internal static readonly global::clojure.lang.Var UpdateVar = global::clojure.lang.RT.var("clojure.core", "update");

		internal static readonly global::clojure.lang.Var SeedToPropVar = global::clojure.lang.RT.var("nornerio.prop.core", "seed->prop");

		internal static readonly global::clojure.lang.Var ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");

		internal static readonly global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");

		internal static readonly global::clojure.lang.Var EqualVar = global::clojure.lang.RT.var("clojure.core", "=");

		internal static readonly global::clojure.lang.Var IsSeqVar = global::clojure.lang.RT.var("clojure.core", "seq?");

		internal static readonly global::clojure.lang.Var MergeWithVar = global::clojure.lang.RT.var("clojure.core", "merge-with");

		internal static readonly global::clojure.lang.Var AssertExVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-ex");

		internal static readonly global::clojure.lang.Var AssertPriceVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-price");

		internal static readonly global::clojure.lang.Var LessThanVar = global::clojure.lang.RT.var("clojure.core", "<");

		public BuyPropHandler() : base()
		{
		}

		/// <summary>
		/// Buys a prop of the seed :seed/id for :user/name: the seed must exist and be for sale, the
		/// owner must be under the category's own limit and able to pay the price by its price type.
		/// The prop is written through the :seed.fn/buy transaction and the price taken from the
		/// user's balance or gems; the response is the prop's :db/eid.
		/// </summary>
		override public object invoke(object context, object request)
		{
			object contextIsSeq = ((global::clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(context);
			// seq? is true for a seq of alternating keys and values; such a context is rebuilt as
			// a hash map so the RT.get lookups below work, while a map passes through as it is.
			// For example, the seq (:entity f :user/info g) becomes {:entity f, :user/info g}.
			object contextMap = ((contextIsSeq is bool ? (bool) contextIsSeq : contextIsSeq != null) ? ((object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn) SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq) context))) : context);
			// Both values are used as functions: entity takes a lookup-ref vector, and userInfo
			// takes a user name during the price check.
			object entity = global::clojure.lang.RT.get(contextMap, Entity);
			object userInfo = global::clojure.lang.RT.get(contextMap, UserInfo);
			object requestIsSeq = ((global::clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(request);
			// The request gets the same treatment, so keyword-argument style and map style
			// requests are read alike.
			object requestMap = ((requestIsSeq is bool ? (bool) requestIsSeq : requestIsSeq != null) ? ((object) global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq) ((global::clojure.lang.IFn) SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq) request))) : request);
			object seedId = global::clojure.lang.RT.get(requestMap, SeedId);
			object userName = global::clojure.lang.RT.get(requestMap, UserName);
			// The seed is looked up by the lookup ref [:seed/id id]; the result goes straight to
			// assert-ex, which receives nil when no seed is found.
			object seed = ((global::clojure.lang.IFn) entity).invoke(global::clojure.lang.RT.vector(SeedId, seedId));
			global::clojure.lang.IFn assertEx = ((global::clojure.lang.IFn) AssertExVar.getRawRoot());
			// The found check must come first: RT.get on a nil seed gives nil, so without it a
			// missing seed would be reported as :not-sale? instead of :not-found.
			assertEx.invoke(seed, global::clojure.lang.RT.mapUniqueKeys(Reason, NotFound, SeedId, seedId));
			// An absent :seed/sale? passes nil to assert-ex, just as false does.
			assertEx.invoke(global::clojure.lang.RT.get(seed, SeedSale), global::clojure.lang.RT.mapUniqueKeys(Reason, NotSale, SeedId, seedId));
			((global::clojure.lang.IFn) AssertLimitVar.getRawRoot()).invoke(global::clojure.lang.RT.get(contextMap, UsableProps), global::clojure.lang.RT.get(contextMap, InEffectUsedProps), userName, seed);
			// The price rules read the buyer from :user of their context.
			((global::clojure.lang.IFn) AssertPriceVar.getRawRoot()).invoke(seed, ((global::clojure.lang.IFn) MergeVar.getRawRoot()).invoke(contextMap, global::clojure.lang.RT.mapUniqueKeys(User, ((global::clojure.lang.IFn) userInfo).invoke(userName))));
			// seed->prop gets the plain context map, not the one merged with :user for the price
			// check.
			object prop = ((global::clojure.lang.IFn) SeedToPropVar.getRawRoot()).invoke(userName, seed, contextMap);
			object price = global::clojure.lang.RT.get(seed, SeedPrice);
			object priceType = global::clojure.lang.RT.get(seed, SeedPriceType);
			// A seed without a price type is paid in balance, as assert-price checked it; a free seed
			// or one without a price takes nothing.
			object field = ((((global::clojure.lang.IFn) EqualVar.getRawRoot()).invoke(NonePriceType, priceType) is true || price == null) ? null : (((global::clojure.lang.IFn) EqualVar.getRawRoot()).invoke(GemPriceType, priceType) is true ? ((object) UserGem) : ((object) UserBalance)));
			// With a price of 30 and type :price.type/gem the payment is
			// [[:user.fn/update-accumulated-store name :user/gem -30]], since the one-argument
			// minus negates the price. With no field the payment is an empty vector, so the merge
			// below adds no transaction.
			object payment = (field == null ? ((object) global::clojure.lang.PersistentVector.EMPTY) : ((object) global::clojure.lang.RT.vector(global::clojure.lang.RT.vector(UpdateAccumulatedStoreFn, userName, field, ((global::clojure.lang.IFn) MinusVar.getRawRoot()).invoke(price)))));
			// Both maps carry :db, so merge-with concat joins their vectors into one lazy seq with
			// the buy first, e.g. ([:seed.fn/buy prop id] [:user.fn/update-accumulated-store name
			// :user/balance -30]).
			object effects = ((global::clojure.lang.IFn) MergeWithVar.getRawRoot()).invoke(ConcatVar.getRawRoot(), global::clojure.lang.RT.mapUniqueKeys(Db, global::clojure.lang.RT.vector(global::clojure.lang.RT.vector(BuyFn, prop, seedId))), global::clojure.lang.RT.mapUniqueKeys(Db, payment));
			// The response names the new prop by the lookup ref [:prop/id id], taking the id from
			// the prop that seed->prop built.
			return global::clojure.lang.RT.mapUniqueKeys(Response, global::clojure.lang.RT.mapUniqueKeys(EntityId, global::clojure.lang.RT.vector(PropId, global::clojure.lang.RT.get(prop, PropId))), Effects, effects);
		}

		/// <summary>
		/// The only shown entry point for this handler takes two arguments.
		/// </summary>
		override public bool HasArity(int arity)
		{
			// Every arity other than two is reported as unsupported.
			if (arity != 2)
			{
				return false;
			}
			return true;
		}
	}
}
