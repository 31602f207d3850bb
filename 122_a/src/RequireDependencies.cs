/// <summary>
/// Sets up the current namespace's dependencies. It refers all of clojure.core into the namespace,
/// then requires nornerio.hyperlink under the alias hl and refers fnk from zalnotia.fun-map,
/// returning what require returns.
/// </summary>
public class RequireDependencies : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static RequireDependencies() {
        ReferVar = clojure.lang.RT.@var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.@var("clojure.core", "require");
    }
    public RequireDependencies() {
    }
    public override object invoke() {
        // Opens an empty binding frame so that the later pop has a matching push; the finally
        // block pops it even when refer or require throws.
        clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "nornerio.hyperlink"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "hl")}), clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "zalnotia.fun-map"), clojure.lang.Keyword.intern((string)null, "refer"), clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "fnk")})}));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
