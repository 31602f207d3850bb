using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

/// <summary>
/// Zero-argument function run right after entering the namespace; it only captures refer and
/// require at type initialization.
/// </summary>
public class NamespaceLoader : clojure.lang.AFunction {
    // 'clojure.core/refer
    internal static Var ReferVar;
    // 'clojure.core/require
    internal static Var RequireVar;
    static NamespaceLoader() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public NamespaceLoader() {}

    /// <summary>
    /// Only the zero-argument call is supported.
    /// </summary>
    public override bool HasArity(int arity) {
    if(arity != 0) { return false; }
    return true;
    }
}
