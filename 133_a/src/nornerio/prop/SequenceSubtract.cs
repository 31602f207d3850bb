/*
 * Compares two number sequences position by position and returns the first nonzero difference,
 * which works as a lexicographic comparator where the shorter input is padded with zeros. While
 * the differences stay zero it calls itself on the rests of both sequences.
 */
namespace nornerio.prop
{
	public class SequenceSubtract : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Var FirstVar = global::clojure.lang.RT.var("clojure.core", "first");

		internal static readonly global::clojure.lang.Var RestVar = global::clojure.lang.RT.var("clojure.core", "rest");

		internal static readonly global::clojure.lang.Var MinusVar = global::clojure.lang.RT.var("clojure.core", "-");

		public SequenceSubtract() : base()
		{
		}

		override public object invoke(object n1, object n2)
		{
			object head1 = ((clojure.lang.IFn) FirstVar.getRawRoot()).invoke(n1);
			object head2 = ((clojure.lang.IFn) FirstVar.getRawRoot()).invoke(n2);
			bool head1Missing = clojure.lang.Util.identical(head1, null);
			object result;
			// Only nil heads on both sides stop with 0, so the end of both sequences, or nil in
			// both at one position, counts as equal.
			if (!(head1Missing ? clojure.lang.Util.identical(head2, null) : head1Missing))
			{
				clojure.lang.IFn minus = ((clojure.lang.IFn) MinusVar.getRawRoot());
				// A nil or false head counts as 0, so [1 2 3] against [1 2] reaches 3 - 0 and
				// returns 3.
				object left = ((head1 is bool ? (bool) head1 : head1 != null) ? ((object) head1) : ((object) 0L));
				object right = ((head2 is bool ? (bool) head2 : head2 != null) ? ((object) head2) : ((object) 0L));
				object difference = minus.invoke(left, right);
				// Each equal pair adds a nested call rather than a loop step.
				result = (clojure.lang.Numbers.isZero(difference) ? ((object) this.invoke(((object) ((clojure.lang.IFn) RestVar.getRawRoot()).invoke(n1)), ((object) ((clojure.lang.IFn) RestVar.getRawRoot()).invoke(n2)))) : difference);
			}
			else
			{
				result = ((object) 0L);
			}
			return result;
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
