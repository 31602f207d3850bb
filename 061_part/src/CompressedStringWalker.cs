/*
 * Walks a form top-down with clojure.walk/prewalk and hands each node to a new
 * CompressedStringDecoder, so every string that compressed-string? accepts is replaced by the
 * object that str->object builds from it. prewalk visits a node before its children. A decoded
 * value is therefore walked afterwards as well, and any compressed strings inside it are decoded
 * too.
 */
using Magic;

public class CompressedStringWalker : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Var PrewalkVar;
	internal static clojure.lang.Var StrToObjectVar;
	internal static clojure.lang.Var CompressedStringPredicateVar;

	static CompressedStringWalker() {
		StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
		EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
		ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
		LineKeyword = clojure.lang.Keyword.intern(null, "line");
		EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
		PrewalkVar = clojure.lang.RT.var("clojure.walk", "prewalk");
		StrToObjectVar = clojure.lang.RT.var("nornerio.sync-game", "str->object");
		CompressedStringPredicateVar = clojure.lang.RT.var("nornerio.sync-game.impl", "compressed-string?");
	}

	public CompressedStringWalker() {
	}

	/// <summary>
	/// A new decoder is made on each call. It keeps no state, so this costs only an allocation, and
	/// prewalk returns new collections rather than changing the form.
	/// </summary>
	public override object invoke(object form) {
		return ((clojure.lang.IFn)PrewalkVar.getRawRoot()).invoke((object)new CompressedStringDecoder(), form);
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
