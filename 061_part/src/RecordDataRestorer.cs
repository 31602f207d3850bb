/*
 * Undoes RecordDataSelector's wrapping for a single node. When data-of-record? accepts x, it
 * returns (:data x) with (:meta x) attached as metadata. Otherwise x is returned unchanged.
 * CompressedRecordReader runs it over every node with postwalk.
 */
using Magic;

public class RecordDataRestorer : clojure.lang.AFunction {
	internal static clojure.lang.Keyword MetaKeyword;
	internal static clojure.lang.Keyword DataKeyword;
	internal static clojure.lang.Var WithMetaVar;
	internal static clojure.lang.Var DataOfRecordPredicateVar;

	static RecordDataRestorer() {
		MetaKeyword = clojure.lang.Keyword.intern(null, "meta");
		DataKeyword = clojure.lang.Keyword.intern(null, "data");
		WithMetaVar = clojure.lang.RT.var("clojure.core", "with-meta");
		DataOfRecordPredicateVar = clojure.lang.RT.var("nornerio.sync-game.impl", "data-of-record?");
	}

	public RecordDataRestorer() {
	}

	public override object invoke(object x) {
		object isDataOfRecord = ((clojure.lang.IFn)DataOfRecordPredicateVar.getRawRoot()).invoke(x);
		// The attached metadata is whatever the wrapper's :meta held, which RecordDataSelector
		// limits to :ctor and :clojure.datafy/class. The value is not a record yet;
		// RecordRebuilder can build one from it.
		return (isDataOfRecord is bool ? (bool)isDataOfRecord : isDataOfRecord != null) ? (object)((clojure.lang.IFn)WithMetaVar.getRawRoot()).invoke((object)((clojure.lang.IFn)(object)DataKeyword).invoke(x), (object)((clojure.lang.IFn)(object)MetaKeyword).invoke(x)) : x;
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
