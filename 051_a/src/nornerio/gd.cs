/*
 * Sets up the Clojure namespace nornerio.gd at startup and connects GameState's methods to
 * protocol-style dispatch through the Clojure runtime. GameBootstrap.Initialize runs a fixed chain
 * of static steps. The first step, gd_api_expr_1, enters the namespace, sets its doc metadata,
 * runs NamespaceLoader to refer clojure.core and require the dependency namespaces, and then adds
 * the namespace to *loaded-libs* through LoadedLibsRegistrar inside a transaction. Most GameState
 * operations come as three classes. An impl function casts its first argument to GameState and
 * calls the matching method. A dispatcher looks up a MethodImplCache keyed on the argument's
 * runtime type. A factory pairs a fresh impl with a cache it is given. The dispatchers' caches and
 * the Vars resolved once in static constructors are the only state these types keep.
 */
#pragma warning disable 109

using scg = System.Collections.Generic;
using s = System;

/// <summary>
/// Holds the startup sequence that must run before the namespace and its GameState wiring can be
/// used.
/// </summary>
public static class GameBootstrap
{
  /// <summary>
  /// Runs every step in the order written, on the calling thread. The namespace entry and
  /// dependency loading come first, so each later step runs with nornerio.gd already current and
  /// its required namespaces already loaded. An exception from any step propagates out of
  /// Initialize, and the steps after it are skipped.
  /// </summary>
  public static void Initialize()
{
    // Uses in-ns to make nornerio.gd the current namespace. In Clojure, in-ns sets *ns*, which
    // only succeeds when *ns* has a thread binding on this thread.
    nornerio.gd_api_expr_1.eval();
    // Each following step is a parameterless static call whose result, if any, is discarded. The
    // steps use two call shapes, eval and Register-style. Because they are interleaved, their
    // relative order is kept exactly as listed.
    nornerio.gd_expr_4.RegisterGameState();
    nornerio.gd_expr_5.RegisterVarMetadata();
    nornerio.gd_expr_6.eval();
    nornerio.gd_expr_7.eval();
    nornerio.gd_expr_8.eval();
    nornerio.gd_expr_9.eval();
    nornerio.gd_expr_10.eval();
    nornerio.gd_expr_11.eval();
    nornerio.gd_expr_12.eval();
    nornerio.gd_expr_13.eval();
    nornerio.gd_expr_14.eval();
    nornerio.gd_expr_15.eval();
    nornerio.gd_expr_16.eval();
    nornerio.gd_expr_17.eval();
    nornerio.gd_expr_18.eval();
    nornerio.gd_expr_19.eval();
    nornerio.gd_expr_20.eval();
    nornerio.gd_expr_21.eval();
    nornerio.gd_expr_22.eval();
    nornerio.gd_expr_23.eval();
    nornerio.gd_expr_24.eval();
    nornerio.gd_expr_25.eval();
    nornerio.gd_expr_26.eval();
    nornerio.gd_expr_27.eval();
    nornerio.gd_expr_28.eval();
    nornerio.gd_expr_29.eval();
    nornerio.gd_expr_30.eval();
    nornerio.gd_expr_31.eval();
    nornerio.gd_expr_32.eval();
    nornerio.gd_expr_33.eval();
    nornerio.gd_expr_34.eval();
    nornerio.gd_expr_35.eval();
    nornerio.gd_expr_36.eval();
    nornerio.gd_expr_37.eval();
    nornerio.gd_expr_38.eval();
    // Register calls sit between runs of eval calls. Moving a block changes what has already run
    // when that block executes.
    nornerio.gd_expr_39.Register();
    nornerio.gd_expr_40.Register();
    nornerio.gd_expr_41.Register();
    nornerio.gd_expr_42.Register();
    nornerio.gd_expr_43.Register();
    nornerio.gd_expr_44.Register();
    nornerio.gd_expr_45.Register();
    nornerio.gd_expr_46.Register();
    nornerio.gd_expr_47.eval();
    nornerio.gd_expr_48.eval();
    nornerio.gd_expr_49.eval();
    nornerio.gd_expr_50.eval();
    nornerio.gd_expr_51.eval();
    nornerio.gd_expr_52.eval();
    nornerio.gd_expr_53.eval();
    nornerio.gd_expr_54.eval();
    nornerio.gd_expr_55.eval();
    nornerio.gd_expr_56.eval();
    nornerio.gd_expr_57.eval();
    nornerio.gd_expr_58.eval();
    nornerio.gd_expr_59.eval();
    nornerio.gd_expr_60.eval();
    nornerio.gd_expr_61.eval();
    nornerio.gd_expr_62.Register();
    nornerio.gd_expr_63.Register();
    nornerio.gd_expr_64.Register();
    nornerio.gd_expr_65.Register();
    nornerio.gd_expr_66.Register();
    nornerio.gd_expr_67.eval();
    nornerio.gd_expr_68.eval();
    nornerio.gd_expr_69.eval();
    nornerio.gd_expr_70.eval();
    nornerio.gd_expr_71.eval();
    nornerio.gd_expr_72.eval();
    nornerio.gd_expr_73.eval();
    nornerio.gd_expr_74.eval();
    nornerio.gd_expr_75.eval();
    nornerio.gd_expr_76.eval();
    nornerio.gd_expr_77.eval();
    nornerio.gd_expr_78.eval();
    nornerio.gd_expr_79.eval();
    nornerio.gd_expr_80.eval();
    nornerio.gd_expr_81.eval();
    nornerio.gd_expr_82.eval();
    nornerio.gd_expr_83.eval();
    nornerio.gd_expr_84.eval();
    nornerio.gd_expr_85.eval();
    nornerio.gd_expr_86.eval();
    nornerio.gd_expr_87.eval();
    nornerio.gd_expr_88.eval();
    nornerio.gd_expr_89.eval();
    nornerio.gd_expr_90.eval();
    nornerio.gd_expr_91.eval();
    nornerio.gd_expr_92.eval();
}
}
/// <summary>
/// Zero-argument function that refers clojure.core and requires the namespaces nornerio.gd depends
/// on, aliasing them inside whichever namespace is current when it runs.
/// </summary>
public class NamespaceLoader : clojure.lang.AFunction {
        /// <summary>
        /// Var for clojure.core/refer. It is read through getRawRoot on each call, so a later root
        /// change to refer is seen here.
        /// </summary>
        internal static readonly clojure.lang.Var ReferVar;
        
        /// <summary>
        /// Var for clojure.core/require, resolved once per type like ReferVar.
        /// </summary>
        internal static readonly clojure.lang.Var RequireVar;
        
        /// <summary>
        /// Resolves both Vars by namespace and name when the type is first used. After that, every
        /// invoke reuses the same Var objects.
        /// </summary>
        static NamespaceLoader() {
            ReferVar = clojure.lang.RT.var("clojure.core", "refer");
            RequireVar = clojure.lang.RT.var("clojure.core", "require");
        }
        
        public NamespaceLoader() {
        }

        /// <summary>
        /// Loads dependencies into the current namespace and returns require's result. It must run
        /// after in-ns has selected nornerio.gd, or the refers and aliases land in whatever
        /// namespace was current.
        /// </summary>
        public override object invoke() {
            // Pushes a binding frame that the finally block pops. The frame is removed whether
            // refer or require returns normally or throws.
            clojure.lang.Var.pushThreadBindings(clojure.lang.PersistentArrayMap.EMPTY);
            try {
                ((clojure.lang.IFn)(ReferVar.getRawRoot())).invoke(((object)(clojure.lang.Symbol.intern(null, "clojure.core"))));
                // Calls require once with nine library specs. clojure.set refers subset?.
                // nornerio.gd.rulesets both refers extend-rules and gets the alias rs. The other
                // seven get only aliases: proto, util, gen, core, score, robot and cb. For
                // example, after this call cb/x in the current namespace resolves to
                // nornerio.gd.combination/x.
                return ((clojure.lang.IFn)(RequireVar.getRawRoot())).invoke(((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "clojure.set"))), ((object)(clojure.lang.Keyword.intern(null, "refer"))), clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "subset?")))})}))), ((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "clojure.core.protocols"))), ((object)(clojure.lang.Keyword.intern(null, "as"))), ((object)(clojure.lang.Symbol.intern(null, "proto")))}))), ((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "nornerio.gd.rulesets"))), ((object)(clojure.lang.Keyword.intern(null, "refer"))), clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "extend-rules")))}), ((object)(clojure.lang.Keyword.intern(null, "as"))), ((object)(clojure.lang.Symbol.intern(null, "rs")))}))), ((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "norsavel.poker-utils.card"))), ((object)(clojure.lang.Keyword.intern(null, "as"))), ((object)(clojure.lang.Symbol.intern(null, "util")))}))), ((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "norsavel.poker-utils.gen"))), ((object)(clojure.lang.Keyword.intern(null, "as"))), ((object)(clojure.lang.Symbol.intern(null, "gen")))}))), ((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "nornerio.gd.core"))), ((object)(clojure.lang.Keyword.intern(null, "as"))), ((object)(clojure.lang.Symbol.intern(null, "core")))}))), ((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "nornerio.gd.score"))), ((object)(clojure.lang.Keyword.intern(null, "as"))), ((object)(clojure.lang.Symbol.intern(null, "score")))}))), ((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "nornerio.gd.robot"))), ((object)(clojure.lang.Keyword.intern(null, "as"))), ((object)(clojure.lang.Symbol.intern(null, "robot")))}))), ((object)(clojure.lang.RT.vector(new object[] {((object)(clojure.lang.Symbol.intern(null, "nornerio.gd.combination"))), ((object)(clojure.lang.Keyword.intern(null, "as"))), ((object)(clojure.lang.Symbol.intern(null, "cb")))}))));
            }
            finally {
                // Runs on every exit path, keeping pushes and pops paired on this thread.
                clojure.lang.Var.popThreadBindings();
            }
        }

        /// <summary>
        /// Only the zero-argument form is supported; any other count reports false.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 0)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Zero-argument function that adds the nornerio.gd symbol to the *loaded-libs* set. It must be
/// invoked inside a transaction.
/// </summary>
public class LoadedLibsRegistrar : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var DerefVar;
        
        internal static readonly clojure.lang.Var CommuteVar;
        
        internal static readonly clojure.lang.Var ConjVar;
        
        /// <summary>
        /// Resolves deref, commute and conj once for the type.
        /// </summary>
        static LoadedLibsRegistrar() {
            DerefVar = clojure.lang.RT.var("clojure.core", "deref");
            CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
            ConjVar = clojure.lang.RT.var("clojure.core", "conj");
        }
        
        public LoadedLibsRegistrar() {
        }

        /// <summary>
        /// Dereferences the *loaded-libs* Var to get its ref, then commutes that ref with conj and
        /// the namespace symbol. Because the value is a set and symbol equality ignores metadata, a
        /// symbol already present leaves the set unchanged. For example, #{clojure.set} becomes
        /// #{clojure.set nornerio.gd}, and a second run leaves that result as it is. commute throws
        /// outside a running transaction, which is why the caller wraps this in runInTransaction.
        /// </summary>
        public override object invoke() {
            return ((clojure.lang.IFn)(CommuteVar.getRawRoot())).invoke(((object)(((clojure.lang.IFn)(DerefVar.getRawRoot())).invoke(((object)(clojure.lang.RT.var("clojure.core", "*loaded-libs*")))))), ((object)(ConjVar.getRawRoot())), ((object)(((clojure.lang.Symbol)(((clojure.lang.IObj)(clojure.lang.Symbol.intern(null, "nornerio.gd"))).withMeta(((clojure.lang.IPersistentMap)(new clojure.lang.PersistentArrayMap(new object[] {((object)(clojure.lang.Keyword.intern(null, "doc"))), ((object)("掼蛋游戏逻辑"))})))))))));
        }

        /// <summary>
        /// Only the zero-argument form is supported.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 0)) {
                return true;
            }
            return false;
        }
    }

namespace nornerio
{
    /// <summary>
    /// First step of GameBootstrap.Initialize. It establishes nornerio.gd and loads what the
    /// namespace needs.
    /// </summary>
    public static class gd_api_expr_1
    {
        /// <summary>
        /// Enters nornerio.gd with in-ns, using a symbol that carries the namespace doc string. It
        /// then finds the namespace and replaces its metadata with a map holding only that doc
        /// string. Next it runs NamespaceLoader so the refers and aliases land in nornerio.gd, and
        /// finally records the namespace as loaded.
        /// </summary>
        public static void eval()
    {
        ((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot())).invoke(((object)(((clojure.lang.Symbol)(((clojure.lang.IObj)(clojure.lang.Symbol.intern(null, "nornerio.gd"))).withMeta(((clojure.lang.IPersistentMap)(new clojure.lang.PersistentArrayMap(new object[] {((object)(clojure.lang.Keyword.intern(null, "doc"))), ((object)("掼蛋游戏逻辑"))})))))))));
        ((clojure.lang.AReference)(clojure.lang.Namespace.find(((clojure.lang.Symbol)(((clojure.lang.IObj)(clojure.lang.Symbol.intern(null, "nornerio.gd"))).withMeta(((clojure.lang.IPersistentMap)(new clojure.lang.PersistentArrayMap(new object[] {((object)(clojure.lang.Keyword.intern(null, "doc"))), ((object)("掼蛋游戏逻辑"))}))))))))).resetMeta(((clojure.lang.IPersistentMap)(new clojure.lang.PersistentArrayMap(new object[] {((object)(clojure.lang.Keyword.intern(null, "doc"))), ((object)("掼蛋游戏逻辑"))}))));
        ((clojure.lang.IFn)(new NamespaceLoader())).invoke();
// Rebuilds the namespace symbol so it can be compared against clojure.core below.
var currentNamespace = ((clojure.lang.Symbol)(((clojure.lang.IObj)(clojure.lang.Symbol.intern(null, "nornerio.gd"))).withMeta(((clojure.lang.IPersistentMap)(new clojure.lang.PersistentArrayMap(new object[] {((object)(clojure.lang.Keyword.intern(null, "doc"))), ((object)("掼蛋游戏逻辑"))}))))));
        // Symbol equality compares namespace and name and ignores metadata. Here nornerio.gd
        // differs from clojure.core, so the registration below runs.
        if (!((object)(currentNamespace)).Equals(((object)(clojure.lang.Symbol.intern(null, "clojure.core"))))) {
            // Runs the registrar inside a transaction, as commute requires. A commute is reapplied
            // at commit, so the conj is applied to the set's latest value even if another thread
            // changed it meanwhile.
            clojure.lang.LockingTransaction.runInTransaction(((clojure.lang.IFn)(new LoadedLibsRegistrar())));
        }
    }
    }
}
/// <summary>
/// Implementation used when the first argument is a GameState. It forwards to GameState._summary.
/// </summary>
public class SummaryFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState> {
        public SummaryFn() {
        }

        /// <summary>
        /// Typed path with no boxing of the parameter. Its result is whatever _summary returns.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game) {
            return game._summary();
        }

        /// <summary>
        /// Untyped entry. A non-GameState argument throws InvalidCastException at the cast. A null
        /// argument passes the cast and then fails when _summary is called on it.
        /// </summary>
        public override object invoke(object game) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)));
        }

        /// <summary>
        /// Accepts exactly one argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Summary entry point that chooses an implementation per runtime type of its argument and caches
/// the choice.
/// </summary>
public class SummaryDispatch : clojure.lang.AFunction {
        /// <summary>
        /// clojure.core/-cache-protocol-fn, called on a cache miss to resolve and record the
        /// implementation.
        /// </summary>
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        /// <summary>
        /// Set by SummaryCacheFactory. It is passed to -cache-protocol-fn as the implementation for
        /// arguments that are GameState instances.
        /// </summary>
        internal clojure.lang.IFn ImplFn;
        
        static SummaryDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public SummaryDispatch() {
        }

        /// <summary>
        /// Looks up the argument's runtime type in the inherited method cache. On a hit it calls
        /// the cached function directly. On a miss, -cache-protocol-fn receives this dispatcher,
        /// the argument, the GameState type and ImplFn, resolves the function, records it in the
        /// cache and returns it, and the function is then called with the same argument. For
        /// example, the first call with a GameState misses and fills the cache, and the second call
        /// with a GameState hits.
        /// </summary>
        public override object invoke(object game) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game)));
        }

        /// <summary>
        /// Accepts exactly one argument, matching the single game parameter.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Builds Summary dispatchers, each with its own SummaryFn and the method cache passed in.
/// </summary>
public class SummaryCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static SummaryCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public SummaryCacheFactory() {
        }

        /// <summary>
        /// Casts the argument to MethodImplCache, so anything else throws InvalidCastException.
        /// Each call returns a new dispatcher, and dispatchers built from different calls share a
        /// cache only if they were given the same cache object.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new SummaryFn();
            return new SummaryDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Untyped entry that forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// Takes one argument, the cache.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Forwards to GameState._possible_moves with the second argument passed through unchanged.
/// </summary>
public class PossibleMovesImplFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState, object> {
        public PossibleMovesImplFn() {
        }

        /// <summary>
        /// The pos argument is not inspected here; its meaning is up to _possible_moves.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game, object pos) {
            return game._possible_moves(pos);
        }

        /// <summary>
        /// Casts only the first argument. A wrong type for game throws InvalidCastException before
        /// _possible_moves is reached.
        /// </summary>
        public override object invoke(object game, object pos) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)), pos);
        }

        /// <summary>
        /// Accepts exactly two arguments, game and pos.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Two-argument dispatcher. The cache key is the runtime type of game only, so pos never affects
/// which implementation is chosen.
/// </summary>
public class PossibleMovesDispatch : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        internal clojure.lang.IFn ImplFn;
        
        static PossibleMovesDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public PossibleMovesDispatch() {
        }

        /// <summary>
        /// Same hit-or-resolve flow as the Summary dispatcher, with both arguments forwarded to the
        /// chosen function on either path.
        /// </summary>
        public override object invoke(object game, object pos) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game, pos))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game, pos)));
        }

        /// <summary>
        /// Two arguments, matching the invoke override above.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Pairs a new PossibleMovesImplFn with the supplied cache for each dispatcher it creates.
/// </summary>
public class PossibleMovesCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static PossibleMovesCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public PossibleMovesCacheFactory() {
        }

        /// <summary>
        /// Fails with InvalidCastException unless the argument is a MethodImplCache.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new PossibleMovesImplFn();
            return new PossibleMovesDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// The factory itself takes one argument; the dispatcher it builds takes two.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Forwards to GameState._order_by_strength with the second argument untouched.
/// </summary>
public class OrderByStrengthFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState, object> {
        public OrderByStrengthFn() {
        }

        /// <summary>
        /// Returns _order_by_strength's result unchanged.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game, object arg) {
            return game._order_by_strength(arg);
        }

        /// <summary>
        /// Casts game only. The second argument may be any object, including null, as far as this
        /// method is concerned.
        /// </summary>
        public override object invoke(object game, object arg) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)), arg);
        }

        /// <summary>
        /// Exactly two arguments.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Dispatcher for ordering by strength, keyed on the runtime type of game.
/// </summary>
public class OrderByStrengthDispatch : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        internal clojure.lang.IFn ImplFn;
        
        static OrderByStrengthDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public OrderByStrengthDispatch() {
        }

        /// <summary>
        /// On a miss, the resolved function is both stored and called, so the first call with a new
        /// type costs one resolution plus the call.
        /// </summary>
        public override object invoke(object game, object arg) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game, arg))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game, arg)));
        }

        /// <summary>
        /// Two arguments.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Builds OrderByStrength dispatchers around the given cache.
/// </summary>
public class OrderByStrengthCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static OrderByStrengthCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public OrderByStrengthCacheFactory() {
        }

        /// <summary>
        /// A fresh OrderByStrengthFn per dispatcher. The impl holds no state, so separate instances
        /// behave alike.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new OrderByStrengthFn();
            return new OrderByStrengthDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// One argument, the cache.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Forwards to GameState._advance with the move passed through.
/// </summary>
public class AdvanceFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState, object> {
        public AdvanceFn() {
        }

        /// <summary>
        /// Whatever _advance returns comes back unchanged. The game argument itself is not replaced
        /// here.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game, object move) {
            return game._advance(move);
        }

        /// <summary>
        /// Casts game; the move is passed on as given.
        /// </summary>
        public override object invoke(object game, object move) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)), move);
        }

        /// <summary>
        /// Exactly two arguments, game and move.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Advance dispatcher. Every call goes through the cache lookup first.
/// </summary>
public class AdvanceDispatch : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        internal clojure.lang.IFn ImplFn;
        
        static AdvanceDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public AdvanceDispatch() {
        }

        /// <summary>
        /// Forwards game and move on both the cached path and the path that resolves a new entry.
        /// </summary>
        public override object invoke(object game, object move) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game, move))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game, move)));
        }

        /// <summary>
        /// Two arguments.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Builds Advance dispatchers, each with its own AdvanceFn.
/// </summary>
public class AdvanceCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static AdvanceCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public AdvanceCacheFactory() {
        }

        /// <summary>
        /// Casts the cache argument; a non-cache argument throws InvalidCastException.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new AdvanceFn();
            return new AdvanceDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// One argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Single-argument impl that forwards to GameState._on_turn_moves.
/// </summary>
public class OnTurnMovesFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState> {
        public OnTurnMovesFn() {
        }

        /// <summary>
        /// No parameters beyond the game itself; the result comes from _on_turn_moves.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game) {
            return game._on_turn_moves();
        }

        /// <summary>
        /// Cast failure or null behaves as in SummaryFn.invoke.
        /// </summary>
        public override object invoke(object game) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)));
        }

        /// <summary>
        /// Exactly one argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// One-argument dispatcher for on-turn moves.
/// </summary>
public class OnTurnMovesDispatch : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        internal clojure.lang.IFn ImplFn;
        
        static OnTurnMovesDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public OnTurnMovesDispatch() {
        }

        /// <summary>
        /// Cache lookup by the runtime type of game, falling back to -cache-protocol-fn with ImplFn
        /// as the GameState implementation.
        /// </summary>
        public override object invoke(object game) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game)));
        }

        /// <summary>
        /// One argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Builds OnTurnMoves dispatchers around the given cache.
/// </summary>
public class OnTurnMovesCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static OnTurnMovesCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public OnTurnMovesCacheFactory() {
        }

        /// <summary>
        /// A new OnTurnMovesFn is paired with the cast cache.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new OnTurnMovesFn();
            return new OnTurnMovesDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// One argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Forwards to GameState._robot_move with pos passed through.
/// </summary>
public class RobotMoveFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState, object> {
        public RobotMoveFn() {
        }

        /// <summary>
        /// The result of _robot_move is returned as is.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game, object pos) {
            return game._robot_move(pos);
        }

        /// <summary>
        /// Casts game only.
        /// </summary>
        public override object invoke(object game, object pos) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)), pos);
        }

        /// <summary>
        /// Exactly two arguments.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Robot-move dispatcher keyed on the runtime type of game.
/// </summary>
public class RobotMoveDispatch : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        internal clojure.lang.IFn ImplFn;
        
        static RobotMoveDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public RobotMoveDispatch() {
        }

        /// <summary>
        /// Forwards game and pos to the cached or newly resolved function.
        /// </summary>
        public override object invoke(object game, object pos) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game, pos))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game, pos)));
        }

        /// <summary>
        /// Two arguments.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Builds RobotMove dispatchers.
/// </summary>
public class RobotMoveCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static RobotMoveCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public RobotMoveCacheFactory() {
        }

        /// <summary>
        /// The cache must be a MethodImplCache, or the cast throws.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new RobotMoveFn();
            return new RobotMoveDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// One argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Forwards to GameState._moves_from with the cards argument passed through.
/// </summary>
public class MovesFromImplFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState, object> {
        public MovesFromImplFn() {
        }

        /// <summary>
        /// The cards value is not inspected or copied here.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game, object cards) {
            return game._moves_from(cards);
        }

        /// <summary>
        /// Casts game only; cards goes through untouched.
        /// </summary>
        public override object invoke(object game, object cards) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)), cards);
        }

        /// <summary>
        /// Exactly two arguments.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Dispatcher for moves-from, keyed on the runtime type of game.
/// </summary>
public class MovesFromDispatch : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        internal clojure.lang.IFn ImplFn;
        
        static MovesFromDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public MovesFromDispatch() {
        }

        /// <summary>
        /// Forwards game and cards to the chosen function after the cache lookup.
        /// </summary>
        public override object invoke(object game, object cards) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game, cards))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game, cards)));
        }

        /// <summary>
        /// Two arguments.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 2)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Builds MovesFrom dispatchers.
/// </summary>
public class MovesFromCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static MovesFromCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public MovesFromCacheFactory() {
        }

        /// <summary>
        /// A new MovesFromImplFn with the cast cache.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new MovesFromImplFn();
            return new MovesFromDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// One argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Three-argument impl that forwards pos and move to GameState._hide_move_should_not_know.
/// </summary>
public class HideMoveFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState, object, object> {
        public HideMoveFn() {
        }

        /// <summary>
        /// Both extra arguments go through in the same order they were received.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game, object pos, object move) {
            return game._hide_move_should_not_know(pos, move);
        }

        /// <summary>
        /// Only game is cast; pos and move stay as objects.
        /// </summary>
        public override object invoke(object game, object pos, object move) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)), pos, move);
        }

        /// <summary>
        /// Exactly three arguments; this is the only three-argument impl here.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 3)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Three-argument dispatcher. The cache is still keyed on the runtime type of game alone.
/// </summary>
public class HideMoveDispatch : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        internal clojure.lang.IFn ImplFn;
        
        static HideMoveDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public HideMoveDispatch() {
        }

        /// <summary>
        /// Forwards all three arguments on both the cached path and the resolving path.
        /// </summary>
        public override object invoke(object game, object pos, object move) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game, pos, move))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game, pos, move)));
        }

        /// <summary>
        /// Three arguments, matching the invoke override.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 3)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Builds HideMove dispatchers.
/// </summary>
public class HideMoveCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static HideMoveCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public HideMoveCacheFactory() {
        }

        /// <summary>
        /// A new HideMoveFn with the cast cache.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new HideMoveFn();
            return new HideMoveDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// The factory takes one argument, even though its dispatcher takes three.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Single-argument impl that forwards to GameState._players.
/// </summary>
public class PlayersFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState> {
        public PlayersFn() {
        }

        /// <summary>
        /// Returns _players' result unchanged.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game) {
            return game._players();
        }

        /// <summary>
        /// A non-GameState argument throws at the cast.
        /// </summary>
        public override object invoke(object game) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)));
        }

        /// <summary>
        /// Exactly one argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// One-argument dispatcher for players.
/// </summary>
public class PlayersDispatch : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        internal clojure.lang.IFn ImplFn;
        
        static PlayersDispatch() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public PlayersDispatch() {
        }

        /// <summary>
        /// Uses the same cache-then-resolve flow as the other one-argument dispatchers.
        /// </summary>
        public override object invoke(object game) {
            clojure.lang.MethodImplCache methodCache = this.__methodImplCache;
            clojure.lang.IFn cachedFn = methodCache.fnFor(clojure.lang.Util.classOf(game));
            return ((object)(cachedFn) != null) ? ((object)(((clojure.lang.IFn)(cachedFn)).invoke(game))) : ((object)(((clojure.lang.IFn)(((clojure.lang.IFn)(CacheProtocolFnVar.getRawRoot())).invoke(this, game, typeof(nornerio.gd.GameState), ImplFn))).invoke(game)));
        }

        /// <summary>
        /// One argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Builds Players dispatchers.
/// </summary>
public class PlayersCacheFactory : clojure.lang.AFunction {
        internal static readonly clojure.lang.Var CacheProtocolFnVar;
        
        static PlayersCacheFactory() {
            CacheProtocolFnVar = clojure.lang.RT.var("clojure.core", "-cache-protocol-fn");
        }
        
        public PlayersCacheFactory() {
        }

        /// <summary>
        /// A new PlayersFn with the cast cache.
        /// </summary>
        public override clojure.lang.AFunction invokeTyped(object cache) {
            clojure.lang.IFn implFn = new PlayersFn();
            return new PlayersDispatch() { ImplFn = implFn, __methodImplCache = ((clojure.lang.MethodImplCache)(cache)) };
        }

        /// <summary>
        /// Forwards to the typed factory method.
        /// </summary>
        public override object invoke(object cache) {
            return this.invokeTyped(cache);
        }

        /// <summary>
        /// One argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
/// <summary>
/// Single-argument impl that forwards to GameState._player_count.
/// </summary>
public class PlayerCountFn : clojure.lang.AFunction, Magic.Function<object, nornerio.gd.GameState> {
        public PlayerCountFn() {
        }

        /// <summary>
        /// The count comes back as object, whatever type _player_count returns.
        /// </summary>
        public object invokeTyped(nornerio.gd.GameState game) {
            return game._player_count();
        }

        /// <summary>
        /// Casts game; null passes the cast and then fails when _player_count is called on it.
        /// </summary>
        public override object invoke(object game) {
            return this.invokeTyped(((nornerio.gd.GameState)(game)));
        }

        /// <summary>
        /// Exactly one argument.
        /// </summary>
        public override bool HasArity(int i) {
            if ((i == 1)) {
                return true;
            }
            return false;
        }
    }
