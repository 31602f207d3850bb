using clojure.lang;

/// <summary>
/// The store of an app whose state lives in the EDN file at :path: {:path p :state (atom m)}, m read
/// back from the file when it exists, {} otherwise.
/// </summary>
public class FileStoreMaker : AFunction {
    internal static Keyword PathKey;
    internal static Keyword StateKey;
    internal static Var AtomVar;
    internal static Var SlurpVar;
    internal static Var ReadStringVar;

    static FileStoreMaker() {
        PathKey = Keyword.intern(null, "path");
        StateKey = Keyword.intern(null, "state");
        AtomVar = RT.var("clojure.core", "atom");
        SlurpVar = RT.var("clojure.core", "slurp");
        ReadStringVar = RT.var("clojure.edn", "read-string");
    }

    public override object invoke(object config) {
        object path = RT.get(config, PathKey);
        object state = System.IO.File.Exists((string)path) ? ((IFn)ReadStringVar.getRawRoot()).invoke(((IFn)SlurpVar.getRawRoot()).invoke(path)) : null;
        return RT.mapUniqueKeys(PathKey, path, StateKey, ((IFn)AtomVar.getRawRoot()).invoke(state ?? PersistentArrayMap.EMPTY));
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// The value the store holds under k.
/// </summary>
public class FileGetState : AFunction {
    internal static Keyword StateKey;
    internal static Var DerefVar;

    static FileGetState() {
        StateKey = Keyword.intern(null, "state");
        DerefVar = RT.var("clojure.core", "deref");
    }

    public override object invoke(object store, object k) {
        return RT.get(((IFn)DerefVar.getRawRoot()).invoke(RT.get(store, StateKey)), k);
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
/// <summary>
/// Sets k to v in the store and writes the whole state to its file (folders made as needed); gives v.
/// </summary>
public class FileSetState : AFunction {
    internal static Keyword PathKey;
    internal static Keyword StateKey;
    internal static Var SwapVar;
    internal static Var AssocVar;
    internal static Var SpitVar;
    internal static Var PrStrVar;

    static FileSetState() {
        PathKey = Keyword.intern(null, "path");
        StateKey = Keyword.intern(null, "state");
        SwapVar = RT.var("clojure.core", "swap!");
        AssocVar = RT.var("clojure.core", "assoc");
        SpitVar = RT.var("clojure.core", "spit");
        PrStrVar = RT.var("clojure.core", "pr-str");
    }

    public override object invoke(object store, object k, object v) {
        object state = ((IFn)SwapVar.getRawRoot()).invoke(RT.get(store, StateKey), AssocVar.getRawRoot(), k, v);
        string path = (string)RT.get(store, PathKey);
        string dir = System.IO.Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir)) {
            System.IO.Directory.CreateDirectory(dir);
        }
        ((IFn)SpitVar.getRawRoot()).invoke(path, ((IFn)PrStrVar.getRawRoot()).invoke(state));
        return v;
    }

    public override bool HasArity(int arity) {
        return arity == 3;
    }
}
