/// <summary>
/// Static vars for clojure.core refer and require, resolved once when the type is first touched.
/// Only a call with no arguments is reported as supported.
/// </summary>
public class RequireLoader : clojure.lang.AFunction {
    internal static clojure.lang.Var Refer;
    internal static clojure.lang.Var Require;
    static RequireLoader() {
        Refer = clojure.lang.RT.var("clojure.core", "refer");
        Require = clojure.lang.RT.var("clojure.core", "require");
    }
    public RequireLoader() {
    }
    /// <summary>
    /// Reports arity 0 only, so callers probing arity never hand it arguments.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
