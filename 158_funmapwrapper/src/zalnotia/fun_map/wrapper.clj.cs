/*
 * Defines the wrapper values a fun-map can hold in place of a plain value, and binds the Clojure
 * vars that build them. WrapperBootstrap.Initialize runs the forms in order: wrapper_expr_0 makes
 * the namespace current and registers it, wrapper_expr_1 to _4 import the types and bind the ->X
 * factory vars, and _5 to _7 bind fun-wrapper, trace-wrapper and cache-wrapper, which call those
 * factories through their vars. On a read, a CachedWrapper asks its focus-fn first. Only on a miss
 * does it call into the inner wrapper, which for a traced function wrapper ends in f being called
 * with the map and the key.
 */
using System;
using clojure.lang;

/// <summary>
/// Runs the top-level forms of zalnotia.fun-map.wrapper in order: the ns form, the wrapper
/// interface and its three types, then fun-wrapper, trace-wrapper and cache-wrapper.
/// </summary>
public static class WrapperBootstrap {
    /// <summary>
    /// The order is required. importClass in _1 to _4 acts on the namespace that _0 makes current,
    /// and the functions bound in _5 to _7 look up the -&gt;X vars at call time, so _2 to _4 must
    /// have bound those vars.
    /// </summary>
    public static void Initialize() {
        zalnotia.fun_map.wrapper_expr_0.eval();
        zalnotia.fun_map.wrapper_expr_1.eval();
        zalnotia.fun_map.wrapper_expr_2.eval();
        zalnotia.fun_map.wrapper_expr_3.eval();
        zalnotia.fun_map.wrapper_expr_4.eval();
        zalnotia.fun_map.wrapper_expr_5.eval();
        zalnotia.fun_map.wrapper_expr_6.eval();
        zalnotia.fun_map.wrapper_expr_7.eval();
    }
}

/// <summary>
/// Refers every public var of clojure.core into the namespace that in-ns has just made current.
/// </summary>
public class WrapperCoreRefer : AFunction {
    internal static Var ReferVar;
    static WrapperCoreRefer() {
        ReferVar = RT.var("clojure.core", "refer");
    }
    public override object invoke() {
        // The pushed frame is popped in finally, so no binding made while refer runs outlives the
        // call, even when refer throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            return ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
        } finally {
            Var.popThreadBindings();
        }
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

public class RegisterWrapperLib : AFunction {
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static RegisterWrapperLib() {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    public override object invoke() {
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "zalnotia.fun-map.wrapper"));
    }
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}

namespace zalnotia.fun_map.wrapper
{
    /// <summary>
    /// A value held in a fun-map that is worked out from the map when its key is read: unwrap gets
    /// the map and the key.
    /// </summary>
    public interface ValueWrapper
    {
        /// <summary>
        /// m is the whole map being read and k the key this wrapper sits under, so a wrapper can
        /// compute its value from other entries of m.
        /// </summary>
        object unwrap(object m, object k);
    }

    /// <summary>
    /// Calls f with the map and the key on every read.
    /// </summary>
    public class FunctionWrapper : ValueWrapper, IType
    {
        /// <summary>
        /// Any IFn of two arguments. It is cast only in unwrap, so a value that is not a function
        /// fails on the first read, not at construction.
        /// </summary>
        public readonly object f;
        public FunctionWrapper(object f) {
            this.f = f;
        }
        public object unwrap(object m, object k) {
            return ((IFn)f).invoke(m, k);
        }
    }

    /// <summary>
    /// Unwraps the inner wrapper and, when a tracer is given, calls it with the key and the value;
    /// a nil tracer leaves the value untouched.
    /// </summary>
    public class TracedWrapper : ValueWrapper, IType
    {
        public readonly object wrapped;
        public readonly object trace_fn;
        public TracedWrapper(object wrapped, object trace_fn) {
            this.wrapped = wrapped;
            this.trace_fn = trace_fn;
        }
        public object unwrap(object m, object k) {
            object v = ((ValueWrapper)wrapped).unwrap(m, k);
            // Clojure truthiness: both null and a boxed false skip the tracer; any other value is
            // cast to IFn and called.
            if (trace_fn != null && !(trace_fn is bool b && !b)) {
                ((IFn)trace_fn).invoke(k, v);
            }
            // The tracer's return value is dropped, so the caller always gets the inner wrapper's
            // value.
            return v;
        }
    }

    /// <summary>
    /// Keeps the last value with the focus it was computed for; focus-fn gives the focus of the
    /// map (the values the entry depends on), and the inner wrapper runs again only when the focus
    /// is not = to the kept one.
    /// </summary>
    public class CachedWrapper : ValueWrapper, IType
    {
        public readonly object wrapped;
        public readonly object focus_fn;
        /// <summary>
        /// An atom that holds null until the first compute and a two-element vector [focus value]
        /// afterwards. CacheWrapperFn makes a fresh one for each wrapper.
        /// </summary>
        public readonly object a_cache;
        static CachedWrapper() {
            EqualVar = RT.var("clojure.core", "=");
        }
        /// <summary>
        /// Resolved once, but read through getRawRoot on each compare, so the current root of
        /// clojure.core/= is always the one used.
        /// </summary>
        internal static Var EqualVar;
        public CachedWrapper(object wrapped, object focus_fn, object a_cache) {
            this.wrapped = wrapped;
            this.focus_fn = focus_fn;
            this.a_cache = a_cache;
        }
        public object unwrap(object m, object k) {
            // The focus is computed on every read, whether it hits or misses.
            object focus = ((IFn)focus_fn).invoke(m);
            object cached = ((IDeref)a_cache).deref();
            // Null means nothing has been computed yet, so the first read always falls through to
            // the inner wrapper.
            if (cached != null) {
                object same = ((IFn)EqualVar.getRawRoot()).invoke(RT.nth(cached, 0), focus);
                // Clojure truthiness of the = result. Example: a first read with focus [a] stores
                // [[a] v]. A later read whose focus is also [a] returns v without touching the
                // inner wrapper, while a read with focus [b] recomputes and replaces the pair.
                if (same is bool ? (bool)same : same != null) {
                    return RT.nth(cached, 1);
                }
            }
            object v = ((ValueWrapper)wrapped).unwrap(m, k);
            ((IAtom)a_cache).reset(RT.vector(focus, v));
            return v;
        }
    }
}

public class FunctionWrapperConstructor : AFunction {
    public override object invoke(object f) {
        return new zalnotia.fun_map.wrapper.FunctionWrapper(f);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

public class TracedWrapperConstructor : AFunction {
    public override object invoke(object wrapped, object traceFn) {
        return new zalnotia.fun_map.wrapper.TracedWrapper(wrapped, traceFn);
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

public class CachedWrapperConstructor : AFunction {
    public override object invoke(object wrapped, object focusFn, object aCache) {
        return new zalnotia.fun_map.wrapper.CachedWrapper(wrapped, focusFn, aCache);
    }
    public override bool HasArity(int arity) {
        return arity == 3;
    }
}

/// <summary>
/// (fun-wrapper f): f takes the map and the key.
/// </summary>
public class FunWrapperFn : AFunction {
    /// <summary>
    /// Read through getRawRoot on each call, so this function works only after wrapper_expr_2 has
    /// bound -&gt;FunctionWrapper, and a later rebinding of that var is picked up.
    /// </summary>
    internal static Var ToFunctionWrapperVar;
    static FunWrapperFn() {
        ToFunctionWrapperVar = RT.var("zalnotia.fun-map.wrapper", "->FunctionWrapper");
    }
    public override object invoke(object f) {
        return ((IFn)ToFunctionWrapperVar.getRawRoot()).invoke(f);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

public class TraceWrapperFn : AFunction {
    internal static Var ToTracedWrapperVar;
    static TraceWrapperFn() {
        ToTracedWrapperVar = RT.var("zalnotia.fun-map.wrapper", "->TracedWrapper");
    }
    /// <summary>
    /// tracer is passed through unchanged; nil is allowed and turns the traced wrapper into a
    /// pass-through.
    /// </summary>
    public override object invoke(object wrapped, object tracer) {
        return ((IFn)ToTracedWrapperVar.getRawRoot()).invoke(wrapped, tracer);
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

/// <summary>
/// (cache-wrapper wrapped focus-fn): each wrapper gets its own cache atom, empty at first.
/// </summary>
public class CacheWrapperFn : AFunction {
    internal static Var ToCachedWrapperVar;
    internal static Var AtomVar;
    static CacheWrapperFn() {
        ToCachedWrapperVar = RT.var("zalnotia.fun-map.wrapper", "->CachedWrapper");
        AtomVar = RT.var("clojure.core", "atom");
    }
    public override object invoke(object wrapped, object focusFn) {
        // Each call makes a new atom starting at nil, so two cache wrappers never share a cached
        // pair, even when built from the same arguments.
        return ((IFn)ToCachedWrapperVar.getRawRoot()).invoke(wrapped, focusFn, ((IFn)AtomVar.getRawRoot()).invoke(null));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}

namespace zalnotia.fun_map
{
    public static class wrapper_expr_0 {
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "zalnotia.fun-map.wrapper"));
            ((IFn)new WrapperCoreRefer()).invoke();
            // Registration is skipped only when the namespace is clojure.core itself. These two
            // symbols differ, so it always runs here.
            if (!Symbol.intern(null, "zalnotia.fun-map.wrapper").Equals(Symbol.intern(null, "clojure.core"))) {
                LockingTransaction.runInTransaction(new RegisterWrapperLib());
            }
        }
    }

    public static class wrapper_expr_1 {
        public static void eval() {
            // Makes the interface resolvable by its short name in the namespace that _0 made
            // current.
            Compiler.CurrentNamespace.importClass(typeof(zalnotia.fun_map.wrapper.ValueWrapper));
        }
    }

    public static class wrapper_expr_2 {
        public static void eval() {
            Compiler.CurrentNamespace.importClass(typeof(zalnotia.fun_map.wrapper.FunctionWrapper));
            Var v = RT.var("zalnotia.fun-map.wrapper", "->FunctionWrapper");
            v.bindRoot(new FunctionWrapperConstructor());
            // setMeta replaces any metadata the var had, leaving only :arglists [f] and the doc
            // string.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "f"))}), Keyword.intern(null, "doc"), "Positional factory function for class zalnotia.fun_map.wrapper.FunctionWrapper."));
        }
    }

    public static class wrapper_expr_3 {
        public static void eval() {
            Compiler.CurrentNamespace.importClass(typeof(zalnotia.fun_map.wrapper.TracedWrapper));
            Var v = RT.var("zalnotia.fun-map.wrapper", "->TracedWrapper");
            v.bindRoot(new TracedWrapperConstructor());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "wrapped"), Symbol.intern(null, "trace-fn"))}), Keyword.intern(null, "doc"), "Positional factory function for class zalnotia.fun_map.wrapper.TracedWrapper."));
        }
    }

    public static class wrapper_expr_4 {
        public static void eval() {
            Compiler.CurrentNamespace.importClass(typeof(zalnotia.fun_map.wrapper.CachedWrapper));
            Var v = RT.var("zalnotia.fun-map.wrapper", "->CachedWrapper");
            v.bindRoot(new CachedWrapperConstructor());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "wrapped"), Symbol.intern(null, "focus-fn"), Symbol.intern(null, "a-cache"))}), Keyword.intern(null, "doc"), "Positional factory function for class zalnotia.fun_map.wrapper.CachedWrapper."));
        }
    }

    public static class wrapper_expr_5 {
        public static void eval() {
            Var v = RT.var("zalnotia.fun-map.wrapper", "fun-wrapper");
            v.bindRoot(new FunWrapperFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "f"))}), Keyword.intern(null, "doc"), "A wrapper whose value is (f m k), worked out each time the key is read from fun-map m."));
        }
    }

    public static class wrapper_expr_6 {
        public static void eval() {
            Var v = RT.var("zalnotia.fun-map.wrapper", "trace-wrapper");
            v.bindRoot(new TraceWrapperFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "wrapped"), Symbol.intern(null, "tracer"))}), Keyword.intern(null, "doc"), "Wraps wrapped so that each value read is passed to (tracer k v); a nil tracer traces nothing."));
        }
    }

    public static class wrapper_expr_7 {
        public static void eval() {
            Var v = RT.var("zalnotia.fun-map.wrapper", "cache-wrapper");
            v.bindRoot(new CacheWrapperFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(Symbol.intern(null, "wrapped"), Symbol.intern(null, "focus-fn"))}), Keyword.intern(null, "doc"), "Wraps wrapped so that its value is kept and worked out again only when (focus-fn m) changes."));
        }
    }
}
