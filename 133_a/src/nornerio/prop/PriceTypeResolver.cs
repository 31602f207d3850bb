/*
 * Gives the price type of a seed, with the context ignored. A seed may arrive as a seq of
 * key-value pairs or as a map, and when its :seed/price-type is absent, nil or false the result is
 * :price.type/wuxing.
 */
namespace nornerio.prop
{
	public class PriceTypeResolver : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Keyword PriceTypeKey = global::clojure.lang.Keyword.intern("seed", "price-type");

		internal static readonly global::clojure.lang.Keyword WuxingType = global::clojure.lang.Keyword.intern("price.type", "wuxing");

		internal static readonly global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");

		internal static readonly global::clojure.lang.Var IsSeqVar = global::clojure.lang.RT.var("clojure.core", "seq?");

		public PriceTypeResolver() : base()
		{
		}

		override public object invoke(object seed, object context)
		{
			object seedIsSeq = ((clojure.lang.IFn) IsSeqVar.getRawRoot()).invoke(seed);
			// A seq seed is rebuilt as a hash map so the key lookup below works; a map seed is
			// used as it is.
			object seedMap = ((seedIsSeq is bool ? (bool) seedIsSeq : seedIsSeq != null) ? ((object) clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) SeqVar.getRawRoot()).invoke((clojure.lang.ISeq) seed))) : seed);
			object priceType = clojure.lang.RT.get(seedMap, ((object) PriceTypeKey));
			// {:seed/price-type :price.type/gem} gives :price.type/gem, while {} gives
			// :price.type/wuxing.
			return ((priceType is bool ? (bool) priceType : priceType != null) ? ((object) priceType) : WuxingType);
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
