/// <summary>
/// Runs every top-level form of the nornerio.sync-game.utils namespace in order: the ns form, then
/// datafy.
/// </summary>
public static class UtilsBootstrap {
    /// <summary>
    /// utils_expr_0 must run first. It makes the namespace current and loads
    /// clojure.core.protocols, whose datafy var DatafyRecord calls.
    /// </summary>
    public static void Initialize() {
        nornerio.sync_game.utils_expr_0.eval();
        nornerio.sync_game.utils_expr_1.eval();
    }
}
/// <summary>
/// Equivalent of the namespace's :require clause: refers clojure.core and loads
/// clojure.core.protocols as p.
/// </summary>
public class RequireUtilsDependencies : clojure.lang.AFunction {
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;
    static RequireUtilsDependencies() {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }
    public RequireUtilsDependencies() {
    }
    public override object invoke() {
        // The pushed frame is popped in finally, so bindings made while refer and require run do
        // not outlive the call.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
        try {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));
            // Loads clojure.core.protocols and gives it the alias p in the current namespace,
            // which in-ns has just set to nornerio.sync-game.utils.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "clojure.core.protocols"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "p")}));
        } finally {
            clojure.lang.Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Adds the namespace symbol to *loaded-libs*; run through LockingTransaction.runInTransaction,
/// because commute is legal only inside a transaction.
/// </summary>
public class RegisterUtilsLibrary : clojure.lang.AFunction {
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var DerefVar;
    static RegisterUtilsLibrary() {
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
    }
    public RegisterUtilsLibrary() {
    }
    public override object invoke() {
        // commute with conj adds the symbol to the *loaded-libs* set, so a repeated load keeps one
        // entry. This is legal only inside the transaction that utils_expr_0 opens.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), clojure.lang.Symbol.intern((string)null, "nornerio.sync-game.utils"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// (datafy x): the record's data through clojure.core.protocols/datafy, carrying the record's own
/// metadata (a custom :ctor among it) and the record class under :clojure.datafy/class, the keys
/// nornerio.sync-game keeps to build the record again.
/// </summary>
public class DatafyRecord : clojure.lang.AFunction {
    /// <summary>
    /// The namespaced keyword :clojure.datafy/class, under which the result's metadata carries the
    /// class.
    /// </summary>
    internal static clojure.lang.Keyword ClassKeyword;
    internal static clojure.lang.Var DatafyVar;
    internal static clojure.lang.Var MetaVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var WithMetaVar;
    internal static clojure.lang.Var SymbolVar;
    internal static clojure.lang.Var IntoVar;
    static DatafyRecord() {
        ClassKeyword = clojure.lang.Keyword.intern("clojure.datafy", "class");
        DatafyVar = clojure.lang.RT.var("clojure.core.protocols", "datafy");
        MetaVar = clojure.lang.RT.var("clojure.core", "meta");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        WithMetaVar = clojure.lang.RT.var("clojure.core", "with-meta");
        SymbolVar = clojure.lang.RT.var("clojure.core", "symbol");
        IntoVar = clojure.lang.RT.var("clojure.core", "into");
    }
    public DatafyRecord() {
    }
    /// <summary>
    /// x must not be nil, because GetType is called on it to name the class.
    /// </summary>
    public override object invoke(object x) {
        // Protocol datafy: a type that extends it returns its own data, and any other value comes
        // back as x itself.
        object v = ((clojure.lang.IFn)DatafyVar.getRawRoot()).invoke(x);
        // A record without a datafy of its own gives itself back: its fields go into a plain map.
        object data = v == x ? ((clojure.lang.IFn)IntoVar.getRawRoot()).invoke((object)clojure.lang.PersistentArrayMap.EMPTY, x) : v;
        // The class goes in as a symbol of its .NET full name. For example, a type Foo in
        // namespace a.b gives the symbol a.b.Foo; a nested type's full name contains '+'.
        object cls = ((clojure.lang.IFn)SymbolVar.getRawRoot()).invoke((object)x.GetType().FullName);
        // (meta x) may be nil, and assoc on nil gives a one-entry map, so the class key is always
        // present. with-meta replaces whatever metadata data had, so when datafy returned a new
        // value, that value's own metadata gives way to x's metadata plus the class.
        return ((clojure.lang.IFn)WithMetaVar.getRawRoot()).invoke(data, ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(((clojure.lang.IFn)MetaVar.getRawRoot()).invoke(x), (object)ClassKeyword, cls));
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
namespace nornerio.sync_game {
    public static class utils_expr_0 {
        public static void eval() {
            ((clojure.lang.IFn)(object)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "nornerio.sync-game.utils"));
            ((clojure.lang.IFn)(object)new RequireUtilsDependencies()).invoke();
            clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RegisterUtilsLibrary());
        }
    }
    public static class utils_expr_1 {
        public static void eval() {
            clojure.lang.Var v = clojure.lang.RT.var("nornerio.sync-game.utils", "datafy");
            v.bindRoot(new DatafyRecord());
            // Replaces the var's metadata with :arglists [x] and the doc string.
            v.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "x")})}), clojure.lang.Keyword.intern((string)null, "doc"), "The data of a record, with the record's class under :clojure.datafy/class in its metadata"}));
        }
    }
}
