/*
 * A three-argument range test that ignores its first argument and checks, with Clojure's compare,
 * that the value lies inclusively between the range's two bounds; invoke boxes the typed bool for
 * callers going through IFn.
 */
namespace nornerio.prop
{
	public class RangeSatisfy : clojure.lang.AFunction, Magic.Function<bool, object, object, object>
	{
		internal static readonly global::clojure.lang.Var NthVar = global::clojure.lang.RT.var("clojure.core", "nth");

		public RangeSatisfy() : base()
		{
		}

		public bool invokeTyped(object type, object range, object value)
		{
			// nth is given null as its not-found value, so a range with a bound left out yields
			// nil for that bound instead of throwing.
			object lower = ((clojure.lang.IFn) NthVar.getRawRoot()).invoke(range, ((object) 0L), null);
			object upper = ((clojure.lang.IFn) NthVar.getRawRoot()).invoke(range, ((object) 1L), null);
			bool aboveLower = clojure.lang.Numbers.lte(((long) clojure.lang.Util.compare(lower, value)), 0L);
			bool satisfied;
			if (!aboveLower)
			{
				satisfied = aboveLower;
			}
			else
			{
				// A nil upper bound leaves the range open above: [1 nil] with 5 passes, while [1
				// 5] with 6 fails because compare(6, 5) is 1.
				bool noUpper = clojure.lang.Util.identical(upper, null);
				satisfied = ((noUpper ? noUpper : clojure.lang.Numbers.lte(((long) clojure.lang.Util.compare(value, upper)), 0L)));
			}
			return satisfied;
		}

		override public object invoke(object type, object range, object value)
		{
			return ((this.invokeTyped(type, range, value) ? ((object) Magic.Constants.True) : ((object) Magic.Constants.False)));
		}

		override public bool HasArity(int arity)
		{
			if (arity != 3)
			{
				return false;
			}
			return true;
		}
	}
}
