/*
 * Behaves exactly like MergeWithConcat: values under shared keys are concatenated left then right.
 * A nil side adds nothing, so merging nil with {:db [a]} gives {:db [a]} with its vector
 * untouched, because concat runs only for keys present in both maps.
 */
namespace nornerio.prop
{
	public class MergeWithConcatAlt : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Var ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");

		internal static readonly global::clojure.lang.Var MergeWithVar = global::clojure.lang.RT.var("clojure.core", "merge-with");

		public MergeWithConcatAlt() : base()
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
