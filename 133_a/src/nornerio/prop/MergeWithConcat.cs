/*
 * Merges two maps with merge-with concat: a key present in only one map keeps its value, and a key
 * present in both gets the left value followed by the right. For example {:db [a]} and {:db [b]}
 * give {:db (a b)}.
 */
namespace nornerio.prop
{
	public class MergeWithConcat : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Var ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");

		internal static readonly global::clojure.lang.Var MergeWithVar = global::clojure.lang.RT.var("clojure.core", "merge-with");

		public MergeWithConcat() : base()
		{
		}

		override public object invoke(object left, object right)
		{
			return ((clojure.lang.IFn) MergeWithVar.getRawRoot()).invoke(((object) ConcatVar.getRawRoot()), left, right);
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
