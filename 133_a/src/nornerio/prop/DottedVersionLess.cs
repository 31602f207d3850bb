/*
 * Tells whether the dotted version v1 comes before v2. Both are turned into number lists by
 * dotted->numbers, numbers-compare compares the two lists, and the result is true when that
 * comparison is below 0.
 */
namespace nornerio.prop
{
	public class DottedVersionLess : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Var NumbersCompareVar = global::clojure.lang.RT.var("nornerio.prop.operations", "numbers-compare");

		internal static readonly global::clojure.lang.Var DottedToNumbersVar = global::clojure.lang.RT.var("nornerio.prop.operations", "dotted->numbers");

		internal static readonly global::clojure.lang.Var LessThanVar = global::clojure.lang.RT.var("clojure.core", "<");

		public DottedVersionLess() : base()
		{
		}

		override public object invoke(object v1, object v2)
		{
			// The comparison result is compared with the long 0, so numbers-compare must give a
			// number that < accepts.
			return ((clojure.lang.IFn) LessThanVar.getRawRoot()).invoke(((object) ((clojure.lang.IFn) NumbersCompareVar.getRawRoot()).invoke(((object) ((clojure.lang.IFn) DottedToNumbersVar.getRawRoot()).invoke(v1)), ((object) ((clojure.lang.IFn) DottedToNumbersVar.getRawRoot()).invoke(v2)))), ((object) 0L));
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
