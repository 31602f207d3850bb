/*
 * Selects the operations of a history whose :sn is one of the given numbers and returns them as a
 * vector sorted by :sn. The history may be a map, or a seq of alternating keys and values that is
 * first made into a hash map. sns becomes a set, and an SnSelector holding that set serves as the
 * filter predicate.
 */
using Magic;

public class OperationSetSorter : clojure.lang.AFunction {
	internal static clojure.lang.Keyword OperationsKeyword;
	internal static clojure.lang.Keyword SnKeyword;
	internal static clojure.lang.Var SetVar;
	internal static clojure.lang.Var SortByVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var FilterVar;
	internal static clojure.lang.Var SeqPredicateVar;
	internal static clojure.lang.Var VecVar;

	static OperationSetSorter() {
		OperationsKeyword = clojure.lang.Keyword.intern(null, "operations");
		SnKeyword = clojure.lang.Keyword.intern(null, "sn");
		SetVar = clojure.lang.RT.var("clojure.core", "set");
		SortByVar = clojure.lang.RT.var("clojure.core", "sort-by");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		FilterVar = clojure.lang.RT.var("clojure.core", "filter");
		SeqPredicateVar = clojure.lang.RT.var("clojure.core", "seq?");
		VecVar = clojure.lang.RT.var("clojure.core", "vec");
	}

	public OperationSetSorter() {
	}

	public override object invoke(object history, object sns) {
		object source = history;
		object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(source);
		// For example, the seq (:operations ops) becomes {:operations ops}, while a map is used
		// directly.
		object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)source)) : source;
		object operations = clojure.lang.RT.get(map,(object)OperationsKeyword);
		// Duplicate numbers in sns collapse into one set entry. Used as a function, the set
		// returns an operation's :sn when it is a member and nil otherwise.
		object snSet = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(sns);
		// filter is lazy, but vec realizes it here. sort-by is stable, so operations with equal
		// :sn keep their original relative order.
		return ((clojure.lang.IFn)VecVar.getRawRoot()).invoke(((clojure.lang.IFn)SortByVar.getRawRoot()).invoke(SnKeyword, ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new SnSelector() {
			Target = snSet
		}, operations)));
	}

	public override bool HasArity(int x) {
		if (x != 2) {
			return false;
		}
		return true;
	}
}
