/*
 * Converts every record inside a form by running clojure.walk/prewalk with a new RecordDatafier.
 * prewalk calls the function on a node before descending into it. The outer record is therefore
 * datafied first, and the walk then goes into whatever datafy returned, converting any records
 * nested in that result.
 */
using Magic;

public class RecordDatafyWalker : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Var RecordPredicateVar;
	internal static clojure.lang.Var DatafyVar;
	internal static clojure.lang.Var PrewalkVar;

	static RecordDatafyWalker() {
		StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
		EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
		ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
		LineKeyword = clojure.lang.Keyword.intern(null, "line");
		EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
		RecordPredicateVar = clojure.lang.RT.var("clojure.core", "record?");
		DatafyVar = clojure.lang.RT.var("nornerio.sync-game.utils", "datafy");
		PrewalkVar = clojure.lang.RT.var("clojure.walk", "prewalk");
	}

	public RecordDatafyWalker() {
	}

	/// <summary>
	/// The input is not changed in place: prewalk builds and returns new collections. Values that
	/// are neither records nor collections come back as they were.
	/// </summary>
	public override object invoke(object obj) {
		return ((clojure.lang.IFn)PrewalkVar.getRawRoot()).invoke((object)new RecordDatafier(), obj);
	}

	/// <summary>
	/// Only a single argument is supported.
	/// </summary>
	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
