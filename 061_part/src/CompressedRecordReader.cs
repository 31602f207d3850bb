/*
 * Turns a string, compressed or plain, back into data. The compressed-string? check decides
 * whether uncompress-str runs first, clojure.edn/read-string parses the text, and
 * clojure.walk/postwalk hands every node to a new RecordDataRestorer, which turns {:data .. :meta
 * ..} wrappers back into values that carry that metadata. This undoes the steps RecordCompressor
 * takes. The Vars are resolved once in the static constructor and read through getRawRoot on each
 * call, so a new root value is seen but a thread binding is not.
 */
using Magic;

public class CompressedRecordReader : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword MetaKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Keyword DataKeyword;
	internal static clojure.lang.Var PostwalkVar;
	internal static clojure.lang.Var WithMetaVar;
	internal static clojure.lang.Var ReadStringVar;
	internal static clojure.lang.Var UncompressStrVar;
	internal static clojure.lang.Var DataOfRecordPredicateVar;
	internal static clojure.lang.Var CompressedStringPredicateVar;

	static CompressedRecordReader() {
		StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
		SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
		MetaKeyword = clojure.lang.Keyword.intern(null, "meta");
		EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
		ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
		LineKeyword = clojure.lang.Keyword.intern(null, "line");
		EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
		DataKeyword = clojure.lang.Keyword.intern(null, "data");
		PostwalkVar = clojure.lang.RT.var("clojure.walk", "postwalk");
		WithMetaVar = clojure.lang.RT.var("clojure.core", "with-meta");
		ReadStringVar = clojure.lang.RT.var("clojure.edn", "read-string");
		UncompressStrVar = clojure.lang.RT.var("nornerio.sync-game.impl", "uncompress-str");
		DataOfRecordPredicateVar = clojure.lang.RT.var("nornerio.sync-game.impl", "data-of-record?");
		CompressedStringPredicateVar = clojure.lang.RT.var("nornerio.sync-game.impl", "compressed-string?");
	}

	public CompressedRecordReader() {
	}

	/// <summary>
	/// postwalk rebuilds children before their parent, so inner wrappers are already restored when
	/// the outer wrapper is checked.
	/// </summary>
	public override object invoke(object s) {
		// Compressed text is uncompressed first; plain EDN text is read as it is.
		object isCompressed = ((clojure.lang.IFn)CompressedStringPredicateVar.getRawRoot()).invoke(s);
		// Truthiness follows Clojure: only nil and false count as false, so any other predicate
		// result selects the uncompressed text.
		object text = (isCompressed is bool ? (bool)isCompressed : isCompressed != null) ? ((clojure.lang.IFn)UncompressStrVar.getRawRoot()).invoke(s) : s;
		// read-string parses only the first form in the text, and the walked result is returned
		// directly.
		return ((clojure.lang.IFn)PostwalkVar.getRawRoot()).invoke((object)new RecordDataRestorer(), ((clojure.lang.IFn)ReadStringVar.getRawRoot()).invoke(text));
	}

	/// <summary>
	/// Only the one-argument form exists.
	/// </summary>
	public override bool HasArity(int x) {
		if (x != 1) {
			return false;
		}
		return true;
	}
}
