/*
 * Serializes a form so that records survive as text. clojure.walk/postwalk passes each node to
 * RecordDataSelector, which wraps any value whose metadata has :clojure.datafy/class in {:data
 * value :meta {...}}. clojure.core/str then prints the result, and compress-str compresses the
 * text unless asked not to. CompressedRecordReader undoes these steps in reverse order: it
 * uncompresses, reads, and then unwraps.
 */
using Magic;

public class RecordCompressor : clojure.lang.AFunction {
	internal static clojure.lang.Keyword StartLineKeyword;
	internal static clojure.lang.Keyword CtorKeyword;
	internal static clojure.lang.Keyword SourceSpanKeyword;
	internal static clojure.lang.Keyword MetaKeyword;
	internal static clojure.lang.Keyword EndColumnKeyword;
	internal static clojure.lang.Keyword ColumnKeyword;
	internal static clojure.lang.Keyword LineKeyword;
	internal static clojure.lang.Keyword EndLineKeyword;
	internal static clojure.lang.Keyword StartColumnKeyword;
	internal static clojure.lang.Keyword ClassKeyword;
	internal static clojure.lang.Keyword DataKeyword;
	internal static clojure.lang.Var SelectKeysVar;
	internal static clojure.lang.Var MetaVar;
	internal static clojure.lang.Var StrVar;
	internal static clojure.lang.Var PostwalkVar;
	internal static clojure.lang.Var CompressStrVar;

	static RecordCompressor() {
		StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
		CtorKeyword = clojure.lang.Keyword.intern(null, "ctor");
		SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
		MetaKeyword = clojure.lang.Keyword.intern(null, "meta");
		EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
		ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
		LineKeyword = clojure.lang.Keyword.intern(null, "line");
		EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
		ClassKeyword = clojure.lang.Keyword.intern("clojure.datafy", "class");
		DataKeyword = clojure.lang.Keyword.intern(null, "data");
		SelectKeysVar = clojure.lang.RT.var("clojure.core", "select-keys");
		MetaVar = clojure.lang.RT.var("clojure.core", "meta");
		StrVar = clojure.lang.RT.var("clojure.core", "str");
		PostwalkVar = clojure.lang.RT.var("clojure.walk", "postwalk");
		CompressStrVar = clojure.lang.RT.var("nornerio.sync-game.impl", "compress-str");
	}

	public RecordCompressor() {
	}

	public override object invoke(object edn) {
		// With one argument, compression is on, because true is passed as compress.
		return ((clojure.lang.IFn)(object)this).invoke(edn, (object)Constants.True);
	}

	/// <summary>
	/// compress follows Clojure truthiness: nil or false returns the plain EDN string, and any
	/// other value returns the compressed one. For example, passing false gives the printed text
	/// itself.
	/// </summary>
	public override object invoke(object edn, object compress) {
		// postwalk handles children before their parent, so a nested record is wrapped first and
		// then sits inside the :data of its parent's wrapper.
		object text = ((clojure.lang.IFn)StrVar.getRawRoot()).invoke(((clojure.lang.IFn)PostwalkVar.getRawRoot()).invoke((object)new RecordDataSelector(), edn));
		return (compress is bool ? (bool)compress : compress != null) ? ((clojure.lang.IFn)CompressStrVar.getRawRoot()).invoke(text) : text;
	}


	public override bool HasArity(int x) {
		if (x != 1 && x != 2) {
			return false;
		}
		return true;
	}
}
