/*
 * Declares a one-argument Clojure function whose generic invoke forwards straight to invokeTyped.
 * Keywords for source positions and vars from clojure.core and the game-protocol namespace are
 * held as static fields, so each is resolved once rather than on every call.
 */
using clojure.lang;
using Magic;

public partial class MemoizeByRuleFn: AFunction, Function<IObj, object> {
    /// <summary>
    /// Each keyword is interned with a null namespace, so it equals the plain unqualified keyword,
    /// for example :start-line.
    /// </summary>
    internal static Keyword StartLineKey = Keyword.intern((string)null, "start-line");
    internal static Keyword SourceSpanKey = Keyword.intern((string)null, "source-span");
    internal static Keyword EndColumnKey = Keyword.intern((string)null, "end-column");
    internal static Keyword ColumnKey = Keyword.intern((string)null, "column");
    internal static Keyword LineKey = Keyword.intern((string)null, "line");
    internal static Keyword EndLineKey = Keyword.intern((string)null, "end-line");
    internal static Keyword StartColumnKey = Keyword.intern((string)null, "start-column");
    /// <summary>
    /// RT.var looks each var up by namespace and name once, when the class is initialised.
    /// </summary>
    internal static Var SetVar = RT.var("clojure.core", "set");
    internal static Var FindVar = RT.var("clojure.core", "find");
    internal static Var GameRuleVar = RT.var("nornerio.integrated-client.design.game-protocol", "game-rule");
    internal static Var ResetVar = RT.var("clojure.core", "reset!");
    internal static Var SwapVar = RT.var("clojure.core", "swap!");
    internal static Var ValVar = RT.var("clojure.core", "val");
    internal static Var DerefVar = RT.var("clojure.core", "deref");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    internal static Var AtomVar = RT.var("clojure.core", "atom");
    /// <summary>
    /// Passes the argument through unchanged.
    /// </summary>
    public override object invoke(object form) {
        return invokeTyped(form);
    }
    /// <summary>
    /// Only arity 1 is reported, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
