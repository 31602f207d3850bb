/*
 * Turns every record in a form into a string by running clojure.walk/prewalk with a new
 * RecordSerializer. A parent is handled before its children. A record reached by the walk
 * therefore becomes one string that already covers its fields, and records nested inside it are
 * not serialized on their own. Records inside plain collections are each replaced where they
 * stand.
 */
using Magic;

public class RecordStringWalker : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Var RecordPredicateVar;
	internal static clojure.lang.Var ObjectToStrVar;
	internal static clojure.lang.Var PrewalkVar;

	static RecordStringWalker() {
		StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
		EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
		ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
		LineKeyword = clojure.lang.Keyword.intern(null, "line");
		EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
		RecordPredicateVar = clojure.lang.RT.var("clojure.core", "record?");
		ObjectToStrVar = clojure.lang.RT.var("nornerio.sync-game", "object->str");
		PrewalkVar = clojure.lang.RT.var("clojure.walk", "prewalk");
	}

	public RecordStringWalker() {
	}

	/// <summary>
	/// Returns the rebuilt form; prewalk makes new collections instead of changing the input.
	/// </summary>
	public override object invoke(object form) {
		return ((clojure.lang.IFn)PrewalkVar.getRawRoot()).invoke((object)new RecordSerializer(), form);
	}

	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
