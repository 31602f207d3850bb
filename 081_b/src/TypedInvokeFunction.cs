/*
 * A one-argument function that wraps its argument in a new TypedValue; the untyped invoke
 * delegates to invokeTyped, and HasArity accepts only an argument count of one.
 */
using clojure.lang;
using Magic;

public class TypedInvokeFunction : AFunction, Function<TypedValue, object> {
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    /// <summary>
    /// Runs once, before the type is first used, interning each keyword with a null namespace so it
    /// is unqualified, e.g. :line rather than a namespaced form.
    /// </summary>
    static TypedInvokeFunction() {
        StartLineKeyword = Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = Keyword.intern((string)null, "source-span");
        EndColumnKeyword = Keyword.intern((string)null, "end-column");
        ColumnKeyword = Keyword.intern((string)null, "column");
        LineKeyword = Keyword.intern((string)null, "line");
        EndLineKeyword = Keyword.intern((string)null, "end-line");
        StartColumnKeyword = Keyword.intern((string)null, "start-column");
    }
    public TypedInvokeFunction() {
    }
    public override TypedValue invokeTyped(object f) {
        return new TypedValue(f);
    }
    /// <summary>
    /// Returns the same wrapper that invokeTyped builds, typed as object.
    /// </summary>
    public override object invoke(object f) {
        return invokeTyped(f);
    }
    public override bool HasArity(int f) {
        if (f != 1) {
            return false;
        }
        return true;
    }
}
