/*
 * Marks a single node for printing. When x's metadata holds a truthy :clojure.datafy/class, x is
 * replaced by a map with x under :data and selected metadata under :meta; every other node passes
 * through unchanged. RecordCompressor applies it with postwalk, and RecordDataRestorer reverses
 * it.
 */
using Magic;

public class RecordDataSelector : clojure.lang.AFunction {
	internal static clojure.lang.Keyword CtorKeyword;
	internal static clojure.lang.Keyword MetaKeyword;
	internal static clojure.lang.Keyword ClassKeyword;
	internal static clojure.lang.Keyword DataKeyword;
	internal static clojure.lang.Var SelectKeysVar;
	internal static clojure.lang.Var MetaVar;

	static RecordDataSelector() {
		CtorKeyword = clojure.lang.Keyword.intern(null, "ctor");
		MetaKeyword = clojure.lang.Keyword.intern(null, "meta");
		ClassKeyword = clojure.lang.Keyword.intern("clojure.datafy", "class");
		DataKeyword = clojure.lang.Keyword.intern(null, "data");
		SelectKeysVar = clojure.lang.RT.var("clojure.core", "select-keys");
		MetaVar = clojure.lang.RT.var("clojure.core", "meta");
	}

	public RecordDataSelector() {
	}

	public override object invoke(object x) {
		// A value without metadata, or one that cannot hold metadata such as a string, gives nil
		// here. The keyword lookup on nil is also nil, so such nodes are returned unchanged.
		object meta = ((clojure.lang.IFn)MetaVar.getRawRoot()).invoke(x);
		object recordClass = ((clojure.lang.IFn)(object)ClassKeyword).invoke(meta);
		// A value whose metadata names a record class goes out as {:data x :meta {:ctor ..
		// :clojure.datafy/class ..}}, since printing drops metadata.
		return (recordClass is bool ? (bool)recordClass : recordClass != null) ? (object)clojure.lang.RT.mapUniqueKeys(DataKeyword, x, MetaKeyword, ((clojure.lang.IFn)SelectKeysVar.getRawRoot()).invoke(meta, (object)clojure.lang.RT.vector(CtorKeyword, ClassKeyword))) : x;
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
