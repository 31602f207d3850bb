/*
 * Turns a single value back into a record when its metadata has a truthy :clojure.datafy/class, by
 * passing the value and its whole metadata map to data-and-meta->record. Any other value,
 * including one with no metadata, is returned as it was.
 */
using Magic;

public class RecordRebuilder : clojure.lang.AFunction {
	internal static clojure.lang.Keyword ClassKeyword;
	internal static clojure.lang.Var DataAndMetaToRecordVar;
	internal static clojure.lang.Var MetaVar;

	static RecordRebuilder() {
		ClassKeyword = clojure.lang.Keyword.intern("clojure.datafy", "class");
		DataAndMetaToRecordVar = clojure.lang.RT.var("nornerio.sync-game.impl", "data-and-meta->record");
		MetaVar = clojure.lang.RT.var("clojure.core", "meta");
	}

	public RecordRebuilder() {
	}

	public override object invoke(object x) {
		object meta = ((clojure.lang.IFn)MetaVar.getRawRoot()).invoke(x);
		object recordClass = ((clojure.lang.IFn)(object)ClassKeyword).invoke(meta);
		// Clojure truthiness applies: a class entry of nil or false is treated as if it were
		// missing.
		return (recordClass is bool ? (bool)recordClass : recordClass != null) ? (object)((clojure.lang.IFn)DataAndMetaToRecordVar.getRawRoot()).invoke(x, meta) : x;
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
