/*
 * Sets up the zalnotia.fun-map namespace by running a fixed series of eval steps, most of which
 * bind a var root to a function object and attach arglists and doc metadata. The first step
 * switches the current namespace, refers clojure.core, requires the wrapper namespace as w and
 * adds the lib to *loaded-libs* inside a transaction. The function classes reach each other only
 * through vars looked up by full name in their static constructors. Both the fnk and fw macros
 * delegate to wrapper-form, which nests fun-wrapper, trace-wrapper and cache-wrapper forms.
 */
using System;
using clojure.lang;

/// <summary>
/// Runs the top-level forms of zalnotia.fun-map in order: the ns form (which loads the wrappers),
/// Haltable, the FunMap type, fun-map, fun-map?, the fnk/fw expansion, halt!, the fnk and fw
/// macros and touch.
/// </summary>
public static class FunMapBootstrap {
    /// <summary>
    /// Step 0 must run first, because the importClass calls in later steps act on the current
    /// namespace that step 0 sets with in-ns; -&gt;FunMap must be bound before fun-map is called,
    /// and wrapper-form before fnk or fw expand.
    /// </summary>
    public static void Initialize() {
        zalnotia.fun_map_expr_0.eval();
        zalnotia.fun_map_expr_1.eval();
        zalnotia.fun_map_expr_2.eval();
        zalnotia.fun_map_expr_3.eval();
        zalnotia.fun_map_expr_4.eval();
        zalnotia.fun_map_expr_5.eval();
        zalnotia.fun_map_expr_6.eval();
        zalnotia.fun_map_expr_7.eval();
        zalnotia.fun_map_expr_8.eval();
        zalnotia.fun_map_expr_9.eval();
    }
}

public class FunMapRequireWrapper : AFunction {
    internal static Var ReferVar;
    internal static Var RequireVar;
    static FunMapRequireWrapper() {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public override object invoke() {
        // The pushed frame is popped in the finally block, so it never stays on the thread, even
        // when refer or require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Returns require's result; the vector [zalnotia.fun-map.wrapper :as w] makes the
            // wrapper namespace reachable under the alias w.
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "zalnotia.fun-map.wrapper"), Keyword.intern(null, "as"), Symbol.intern(null, "w")));
        } finally {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

public class RegisterFunMapLib : AFunction {
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static RegisterFunMapLib() {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    public override object invoke() {
        // commute on the dereferenced *loaded-libs* ref conjes the lib symbol onto its set, and
        // commute needs a running transaction, which is why fun_map_expr_0 runs this through
        // LockingTransaction.runInTransaction; because conj on a set ignores duplicates,
        // registering twice leaves a single entry.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "zalnotia.fun-map"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

public class FunMapConstructor : AFunction {
    public override object invoke(object m) {
        // The cast throws InvalidCastException when m is not an IPersistentMap, so ->FunMap
        // accepts only persistent maps.
        return new zalnotia.fun_map.FunMap((IPersistentMap)m);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

/// <summary>
/// (fun-map m): m as a fun-map; a fun-map comes back as it is.
/// </summary>
public class FunMapFn : AFunction {
    internal static Var ToFunMapVar;
    static FunMapFn() {
        ToFunMapVar = RT.var("zalnotia.fun-map", "->FunMap");
    }
    public override object invoke(object m) {
        // Returning an existing FunMap unchanged makes fun-map idempotent: (fun-map (fun-map {}))
        // gives back that same object rather than a FunMap wrapped around a FunMap.
        if (m is zalnotia.fun_map.FunMap) {
            return m;
        }
        // The call goes through the ->FunMap var rather than the constructor directly, so
        // rebinding that var's root changes what fun-map builds.
        return ((IFn)ToFunMapVar.getRawRoot()).invoke(m);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

public class IsFunMapFn : AFunction {
    public override object invoke(object x) {
        // Only an instance of FunMap counts, so a plain map that holds fnk values gives false.
        return x is zalnotia.fun_map.FunMap ? Magic.Constants.True : Magic.Constants.False;
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

/// <summary>
/// Builds the form fnk and fw expand to: the body as a fun-wrapper fn of the map and the key, the
/// arg map destructured from the map, traced with no tracer and cached on the vector of the
/// :keys values.
/// </summary>
public class WrapperFormFn : AFunction {
    internal static Keyword KeysKey;
    internal static Var ListStarVar;
    static WrapperFormFn() {
        KeysKey = Keyword.intern(null, "keys");
        ListStarVar = RT.var("clojure.core", "list*");
    }
    public override object invoke(object argMap, object body) {
        // These fixed symbols name the generated fn's map and key parameters; an argument in
        // argMap with the same name would shadow them inside the body.
        Symbol m = Symbol.intern(null, "m__fun-map");
        Symbol k = Symbol.intern(null, "k__fun-map");
        Symbol fn = Symbol.intern("clojure.core", "fn");
        Symbol let = Symbol.intern("clojure.core", "let");
        // list* splices body into the let, so each body form becomes its own expression. For
        // example, the arg map {:keys [a b]} and the body ((+ a b)) give (fn [m__fun-map
        // k__fun-map] (let [{:keys [a b]} m__fun-map] (+ a b))).
        object valueFn = RT.list(fn, RT.vector(m, k), ((IFn)ListStarVar.getRawRoot()).invoke(let, RT.vector(argMap, m), body));
        // Uses the same destructuring and returns the :keys values as a vector, so {:keys [a b]}
        // gives (fn [{:keys [a b]}] [a b]); when argMap has no :keys entry, the ?? yields an empty
        // vector.
        object focusFn = RT.list(fn, RT.vector(argMap), LazilyPersistentVector.create(RT.get(argMap, KeysKey) ?? PersistentVector.EMPTY));
        // fun-wrapper is innermost, trace-wrapper is around it and cache-wrapper is outermost,
        // with focusFn as cache-wrapper's second argument.
        return RT.list(Symbol.intern("zalnotia.fun-map.wrapper", "cache-wrapper"),
            RT.list(Symbol.intern("zalnotia.fun-map.wrapper", "trace-wrapper"), RT.list(Symbol.intern("zalnotia.fun-map.wrapper", "fun-wrapper"), valueFn), null),
            focusFn);
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

/// <summary>
/// (fnk [a b] body...) = (fw {:keys [a b]} body...).
/// </summary>
public class FnkMacro : RestFn {
    internal static Keyword KeysKey;
    internal static Var WrapperFormVar;
    static FnkMacro() {
        KeysKey = Keyword.intern(null, "keys");
        WrapperFormVar = RT.var("zalnotia.fun-map", "wrapper-form");
    }
    /// <summary>
    /// form and env are the implicit macro arguments, args is the binding vector and body is the
    /// rest seq; for example, (fnk [a b] (+ a b)) calls wrapper-form with {:keys [a b]} and ((+ a
    /// b)).
    /// </summary>
    public override object doInvoke(object form, object env, object args, object body) {
        return ((IFn)WrapperFormVar.getRawRoot()).invoke(RT.mapUniqueKeys(KeysKey, args), body);
    }
    public override bool HasArity(int arity) {
        // The count includes the two implicit macro arguments, so a call needs form, env and the
        // args vector, while body may be empty.
        return arity >= 3;
    }
    public override int getRequiredArity() {
        return 3;
    }
}

public class FwMacro : RestFn {
    internal static Var WrapperFormVar;
    static FwMacro() {
        WrapperFormVar = RT.var("zalnotia.fun-map", "wrapper-form");
    }
    public override object doInvoke(object form, object env, object argMap, object body) {
        // argMap is passed through untouched, so any destructuring map is accepted; only its :keys
        // entry feeds the vector that wrapper-form builds for cache-wrapper.
        return ((IFn)WrapperFormVar.getRawRoot()).invoke(argMap, body);
    }
    public override bool HasArity(int arity) {
        return arity >= 3;
    }
    public override int getRequiredArity() {
        return 3;
    }
}

namespace zalnotia
{
    public static class fun_map_expr_0 {
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "zalnotia.fun-map"));
            ((IFn)new FunMapRequireWrapper()).invoke();
            // The two symbols compared here are fixed and differ, so the registration step always
            // runs.
            if (!Symbol.intern(null, "zalnotia.fun-map").Equals(Symbol.intern(null, "clojure.core"))) {
                LockingTransaction.runInTransaction(new RegisterFunMapLib());
            }
        }
    }

    public static class fun_map_expr_1 {
        public static void eval() {
            // Importing into the namespace set by fun_map_expr_0 lets code in zalnotia.fun-map
            // refer to Haltable by its short name.
            Compiler.CurrentNamespace.importClass(typeof(zalnotia.fun_map.Haltable));
        }
    }

    public static class fun_map_expr_2 {
        public static void eval() {
            Compiler.CurrentNamespace.importClass(typeof(zalnotia.fun_map.FunMap));
            Var v = RT.var("zalnotia.fun-map", "->FunMap");
            v.bindRoot(new FunMapConstructor());
            // setMeta replaces the var's metadata with this map, so the arglists and doc shown for
            // ->FunMap come only from here.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "m"))}), Keyword.intern(null, "doc"), "Positional factory function for class zalnotia.fun_map.FunMap."));
        }
    }

    public static class fun_map_expr_3 {
        public static void eval() {
            Var v = RT.var("zalnotia.fun-map", "fun-map");
            v.bindRoot(new FunMapFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "m"))}), Keyword.intern(null, "doc"), "A map whose wrapped values (fnk, fw, the wrappers of zalnotia.fun-map.wrapper) are worked out from the map itself when their keys are read."));
        }
    }

    public static class fun_map_expr_4 {
        public static void eval() {
            Var v = RT.var("zalnotia.fun-map", "fun-map?");
            v.bindRoot(new IsFunMapFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "x"))}), Keyword.intern(null, "doc"), "True when x is a fun-map."));
        }
    }

    public static class fun_map_expr_5 {
        public static void eval() {
            Var v = RT.var("zalnotia.fun-map", "wrapper-form");
            v.bindRoot(new WrapperFormFn());
            // :private true keeps wrapper-form from being referred into other namespaces; FnkMacro
            // and FwMacro still reach it because they look the var up by full name.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "arg-map"), Symbol.intern(null, "body"))}), Keyword.intern(null, "private"), true));
        }
    }

    public static class fun_map_expr_7 {
        public static void eval() {
            Var v = RT.var("zalnotia.fun-map", "fnk");
            v.bindRoot(new FnkMacro());
            // :macro true makes the compiler call FnkMacro at expansion time with form and env
            // first, which is why its required arity is 3.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "args"), Symbol.intern(null, "&"), Symbol.intern(null, "body"))}), Keyword.intern(null, "doc"), "A fun-map value: body with args bound to the map's values of those keys, worked out again when they change.", Keyword.intern(null, "macro"), true));
        }
    }

    public static class fun_map_expr_8 {
        public static void eval() {
            Var v = RT.var("zalnotia.fun-map", "fw");
            v.bindRoot(new FwMacro());
            // fw carries the same :macro flag, so it also receives form and env before arg-map.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "arg-map"), Symbol.intern(null, "&"), Symbol.intern(null, "body"))}), Keyword.intern(null, "doc"), "Like fnk, with the map destructured by arg-map; the value is worked out again when the :keys values change.", Keyword.intern(null, "macro"), true));
        }
    }
}
