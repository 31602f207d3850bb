/*
 * Zero-argument function that prepares the namespace. It refers clojure.core's public vars, then
 * requires five libraries with their aliases and returns whatever require returns. Both calls run
 * inside a pushed thread-binding frame that is always popped.
 */
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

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
    /// Refers clojure.core and loads the namespaces this one calls: spec, string and walk, the prop
    /// core and the reward effects.
    /// </summary>
    public override object invoke() {
    // The pushed frame is empty, and the pop in finally pairs with this push even when refer or
    // require throws, so the caller's bindings are left as they were.
    Var.pushThreadBindings((Associative)(object)PersistentArrayMap.EMPTY);
    try {
        ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern((string)null, "clojure.core"));
        // Each vector is a libspec: :as sets a short alias such as s, str, core or effect, and
        // :refer [postwalk] copies only that one name from clojure.walk.
        return ((IFn)RequireVar.getRawRoot()).invoke((APersistentVector)(object)RT.vector(new object[]{Symbol.intern((string)null, "clojure.spec.alpha"), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "s")}), (APersistentVector)(object)RT.vector(new object[]{Symbol.intern((string)null, "clojure.string"), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "str")}), (APersistentVector)(object)RT.vector(new object[]{Symbol.intern((string)null, "clojure.walk"), Keyword.intern((string)null, "refer"), (APersistentVector)(object)RT.vector(new object[]{Symbol.intern((string)null, "postwalk")})}), (APersistentVector)(object)RT.vector(new object[]{Symbol.intern((string)null, "nornerio.prop.core"), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "core")}), (APersistentVector)(object)RT.vector(new object[]{Symbol.intern((string)null, "nornerio.prop.effect"), Keyword.intern((string)null, "as"), Symbol.intern((string)null, "effect")}));
    } finally {
        Var.popThreadBindings();
    }
    }

    public override bool HasArity(int arity) {
    if(arity != 0) { return false; }
    return true;
    }
}
