/*
 * Returns the operations of a history whose :sn is at least sn, as a vector sorted by :sn. The
 * history is normalized as in OperationSetSorter: a seq of keys and values becomes a hash map, and
 * a map is used as it is. An SnThresholdPredicate carries the lower bound into the filter.
 */
using Magic;

public class OperationSorter : clojure.lang.AFunction {
	internal static clojure.lang.Keyword OperationsKeyword;
	internal static clojure.lang.Keyword SnKeyword;
	internal static clojure.lang.Var SortByVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var FilterVar;
	internal static clojure.lang.Var SeqPredicateVar;
	internal static clojure.lang.Var VecVar;

	static OperationSorter() {
		OperationsKeyword = clojure.lang.Keyword.intern(null, "operations");
		SnKeyword = clojure.lang.Keyword.intern(null, "sn");
		SortByVar = clojure.lang.RT.var("clojure.core", "sort-by");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		FilterVar = clojure.lang.RT.var("clojure.core", "filter");
		SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
		VecVar = clojure.lang.RT.var("clojure.core", "vec");
	}

	public OperationSorter() {
	}

	/// <summary>
	/// For example, operations with :sn 3, 1 and 5 and a bound sn of 2 give a vector holding the
	/// :sn 3 and :sn 5 operations, in that order.
	/// </summary>
	public override object invoke(object history, object sn) {
		object source = history;
		object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(source);
		object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)source)) : source;
		object operations = clojure.lang.RT.get(map,(object)OperationsKeyword);
		// The comparison is numeric, so each operation needs a numeric :sn and sn must be a
		// number. Equal :sn values keep their input order because sort-by is stable.
		return ((clojure.lang.IFn)VecVar.getRawRoot()).invoke(((clojure.lang.IFn)SortByVar.getRawRoot()).invoke(SnKeyword, ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new SnThresholdPredicate() {
			Threshold = sn
		}, operations)));
	}

	public override bool HasArity(int x) {
		if (x != 2) {
			return false;
		}
		return true;
	}
}
