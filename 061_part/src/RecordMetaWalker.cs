/*
 * Rebuilds records inside a form from their metadata. clojure.walk/prewalk hands each node to a
 * new RecordRebuilder, which calls data-and-meta->record on any value whose metadata carries a
 * truthy :clojure.datafy/class. This fits the values RecordDataRestorer produces, which hold that
 * metadata but are not records yet.
 */
using Magic;

public class RecordMetaWalker : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Keyword ClassKeyword;
	internal static clojure.lang.Var DataAndMetaToRecordVar;
	internal static clojure.lang.Var MetaVar;
	internal static clojure.lang.Var PrewalkVar;

	static RecordMetaWalker() {
		StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
		EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
		ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
		LineKeyword = clojure.lang.Keyword.intern(null, "line");
		EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
		ClassKeyword = clojure.lang.Keyword.intern("clojure.datafy", "class");
		DataAndMetaToRecordVar = clojure.lang.RT.var("nornerio.sync-game.impl", "data-and-meta->record");
		MetaVar = clojure.lang.RT.var("clojure.core", "meta");
		PrewalkVar = clojure.lang.RT.var("clojure.walk", "prewalk");
	}

	public RecordMetaWalker() {
	}

	/// <summary>
	/// Takes the form as its single argument and returns the rebuilt form. Nodes without the class
	/// key come back unchanged, and prewalk still descends into their children.
	/// </summary>
	public override object invoke(object edn) {
		// The outer record is built first; prewalk then goes on into its fields.
		return ((clojure.lang.IFn)PrewalkVar.getRawRoot()).invoke((object)new RecordRebuilder(), edn);
	}

	/// <summary>
	/// Only a single argument is accepted.
	/// </summary>
	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
