/*
 * Builds the norsavel.meta-game.core namespace and its mk-end? multimethod, which turns an options
 * map into an end-of-match predicate taking game, score and summary. Bootstrap.Initialize first
 * runs integrated_client_expr_35, which enters the namespace, loads its dependencies through
 * NamespaceLoader and records it as loaded through LibsRegistrar. It then runs core_expr_2, which
 * defines mk-end? with TypeOf as the dispatch function, and core_expr_3 to core_expr_5, which add
 * the :count, :score and :sub-game-suggest factories. Each factory reads :target from its options
 * and returns a new predicate instance: RoundCountCheck, ScoreRangeCheck or SubGameEndCheck.
 */
using System;
using Magic;

/// <summary>
/// Fixed sequence of namespace setup followed by the top-level expressions of
/// norsavel.meta-game.core. On a second call the namespace is entered again and, because
/// core_expr_2 keeps an existing MultiFn, the same dispatch values are added again to that
/// multimethod.
/// </summary>
public static class Bootstrap
{
    public static void Initialize()
    {
        // The namespace must be created and its requires loaded before any mk-end? expression
        // runs, since those resolve vars in norsavel.game-protocols.game and clojure.core.
        global::nornerio.integrated_client_expr_35.eval();
        // mk-end? must be defined as a multimethod before the expressions that add :count, :score
        // and :sub-game-suggest methods to it; otherwise the getRawRoot cast to MultiFn fails.
        global::norsavel.meta_game.core_expr_2.eval();
        // Adds the :count method. Each of these three registrations uses its own dispatch value,
        // so their order among themselves does not matter, but all three must run after
        // core_expr_2.
        global::norsavel.meta_game.core_expr_3.eval();
        // Adds the :score method to the multimethod defined just above.
        global::norsavel.meta_game.core_expr_4.eval();
        // Adds the :sub-game-suggest method. After this call mk-end? has all three dispatch values
        // that this file registers.
        global::norsavel.meta_game.core_expr_5.eval();
        // The remaining expressions run only after the three mk-end? methods are in place.
        global::norsavel.meta_game.core_expr_6.eval();
        global::norsavel.meta_game.core_expr_7.eval();
        global::norsavel.meta_game.core_expr_8.eval();
        global::norsavel.meta_game.core_expr_9.eval();
        global::norsavel.meta_game.core_expr_10.eval();
        global::norsavel.meta_game.core_expr_11.eval();
        global::norsavel.meta_game.core_expr_12.eval();
        global::norsavel.meta_game.core_expr_13.eval();
        global::norsavel.meta_game.core_expr_14.eval();
        global::norsavel.meta_game.core_expr_15.eval();
        global::norsavel.meta_game.core_expr_16.eval();
        global::norsavel.meta_game.core_expr_17.eval();
        global::norsavel.meta_game.core_expr_18.eval();
        global::norsavel.meta_game.core_expr_19.eval();
        global::norsavel.meta_game.core_expr_20.eval();
        global::norsavel.meta_game.core_expr_21.eval();
        global::norsavel.meta_game.core_expr_22.eval();
        global::norsavel.meta_game.core_expr_23.eval();
        global::norsavel.meta_game.core_expr_24.eval();
        global::norsavel.meta_game.core_expr_25.eval();
        global::norsavel.meta_game.core_expr_26.eval();
        global::norsavel.meta_game.core_expr_27.eval();
        global::norsavel.meta_game.core_expr_28.eval();
        global::norsavel.meta_game.core_expr_29.eval();
    }
}
/// <summary>
/// Zero-argument function that refers clojure.core into the current namespace and then loads the
/// meta-game dependencies. It returns whatever require returns. It must run after in-ns, because
/// refer and require act on the namespace that in-ns made current.
/// </summary>
public class NamespaceLoader : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var ReferVar;
    internal static global::clojure.lang.Var RequireVar;
    /// <summary>
    /// Each var is looked up once per type. getRawRoot is read again on every call, so a later
    /// redefinition of refer or require is picked up.
    /// </summary>
    static NamespaceLoader()
    {
        ReferVar = global::clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = global::clojure.lang.RT.var("clojure.core", "require");
    }
    public override object invoke()
    {
        // A fresh binding frame is pushed so refer and require run with their own dynamic
        // bindings; the matching pop in finally keeps the frame stack balanced even when a require
        // throws.
        global::clojure.lang.Var.pushThreadBindings(global::clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            {
                ((global::clojure.lang.IFn)ReferVar.getRawRoot()).invoke(global::clojure.lang.Symbol.intern(null, "clojure.core"));
                // Loads the protocol, set, walk, game, utils and score namespaces under the
                // aliases used by later expressions; setup-game, datafy and mk-score are referred
                // by bare name.
                return ((global::clojure.lang.IFn)RequireVar.getRawRoot()).invoke(
                    global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "clojure.core.protocols"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "proto")),
                    global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "clojure.set"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "set")),
                    global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "clojure.walk"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "walk")),
                    global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "norsavel.game-protocols.game"), global::clojure.lang.Keyword.intern(null, "as"), global::clojure.lang.Symbol.intern(null, "game"), global::clojure.lang.Keyword.intern(null, "refer"), global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "setup-game"))),
                    global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "norsavel.meta-game.utils"), global::clojure.lang.Keyword.intern(null, "refer"), global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "datafy"))),
                    global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "norsavel.meta-game.score.core"), global::clojure.lang.Keyword.intern(null, "refer"), global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, "mk-score"))));
            }
        }
        finally
        {
            {
                global::clojure.lang.Var.popThreadBindings();
            }
        };

    }
    /// <summary>
    /// Reports only arity 0 as supported, to match the single invoke override. The classes below
    /// use the same check shape for arities 1 and 3.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 0)
        {
            return false;
        };
        return true;

    }
}
/// <summary>
/// Transaction body that adds the symbol norsavel.meta-game.core, carrying the namespace doc as
/// metadata, to the *loaded-libs* set. Once the name is in that set, a later plain require of it
/// does not load the library again.
/// </summary>
public class LibsRegistrar : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var DerefVar;
    internal static global::clojure.lang.Var CommuteVar;
    internal static global::clojure.lang.Var ConjVar;
    static LibsRegistrar()
    {
        {
            DerefVar = global::clojure.lang.RT.var("clojure.core", "deref");
            CommuteVar = global::clojure.lang.RT.var("clojure.core", "commute");
            ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
        }
    }
    /// <summary>
    /// deref of the *loaded-libs* var yields the ref itself, and commute then applies conj to that
    /// ref. The return value is the updated set. Because the set holds each symbol once, running
    /// this again adds no second entry.
    /// </summary>
    public override object invoke()
    {
        {
            // Adds the namespace symbol to *loaded-libs* with commute, which must run inside a
            // transaction; that is why this function is passed to runInTransaction.
            return ((global::clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((global::clojure.lang.IFn)DerefVar.getRawRoot()).invoke(global::clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "norsavel.meta-game.core")).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "doc"), "## Motivation\n\n  A `MetaGame` composes several `sub-games` (such as `BTGame` or `PdkGame`).\n  The `sub-game` must implement the `game/Game` protocol to be composed in a `MetaGame`.\n\n  `MetaGame` also implements the `Game` protocol.\n\n  ## API\n\n  `game/setup-game` is the API function to setup a game given some properties.\n  The `game/Game` protocol methods provide the meta-game logic API.\n\n  ## Naming convention\n\n  - `meta-game`: composition (wrapper) of sub-games\n  - `sub-game` : an internal game (round game)." })));
        }
    }
    public override bool HasArity(int n)
    {
        if (n != 0)
        {
            return false;
        };
        return true;

    }
}
namespace nornerio
{
/// <summary>
/// Enters norsavel.meta-game.core, replaces that namespace's metadata with the doc map, loads the
/// namespace's dependencies, and registers it as a loaded lib. in-ns must come first: it creates
/// the namespace if needed, so Namespace.find returns it, and it makes the namespace current for
/// the refer inside NamespaceLoader.
/// </summary>
public static class integrated_client_expr_35
{
    /// <summary>
    /// Doc text attached both to the namespace and to the symbol that is recorded as loaded.
    /// LibsRegistrar repeats the same text inline, so an edit here has to be made there too if the
    /// two copies are to stay equal.
    /// </summary>
    private const string NamespaceDoc = "## Motivation\n\n  A `MetaGame` composes several `sub-games` (such as `BTGame` or `PdkGame`).\n  The `sub-game` must implement the `game/Game` protocol to be composed in a `MetaGame`.\n\n  `MetaGame` also implements the `Game` protocol.\n\n  ## API\n\n  `game/setup-game` is the API function to setup a game given some properties.\n  The `game/Game` protocol methods provide the meta-game logic API.\n\n  ## Naming convention\n\n  - `meta-game`: composition (wrapper) of sub-games\n  - `sub-game` : an internal game (round game).";

    /// <summary>
    /// Builds a new one-entry map on every call. mapUniqueKeys expects distinct keys, and that
    /// holds because :doc is the only key.
    /// </summary>
    private static global::clojure.lang.IPersistentMap DocMeta()
    {
        return (global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "doc"), NamespaceDoc });
    }

    /// <summary>
    /// Symbol equality and Namespace.find compare only the namespace part and the name. The
    /// attached doc metadata therefore changes neither the lookup nor the clojure.core comparison
    /// in eval.
    /// </summary>
    private static global::clojure.lang.Symbol NamespaceSymbol()
    {
        return (global::clojure.lang.Symbol)((global::clojure.lang.IObj)global::clojure.lang.Symbol.intern(null, "norsavel.meta-game.core")).withMeta(DocMeta());
    }

    /// <summary>
    /// resetMeta replaces the namespace's metadata instead of merging into it, so after this call
    /// the namespace's metadata is exactly the one-entry doc map.
    /// </summary>
    public static void eval()
    {
        {
            ((global::clojure.lang.IFn)global::clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke(NamespaceSymbol());
            ((global::clojure.lang.AReference)global::clojure.lang.Namespace.find(NamespaceSymbol())).resetMeta(DocMeta());
            ((global::clojure.lang.IFn)new global::NamespaceLoader()).invoke();
            // clojure.core is never re-registered as a loaded lib; every other namespace is.
            if (!NamespaceSymbol().Equals((object)global::clojure.lang.Symbol.intern(null, "clojure.core")))
            {
                // A transaction is required because LibsRegistrar uses commute. A repeated or
                // retried run leaves the symbol in the set only once.
                global::clojure.lang.LockingTransaction.runInTransaction(new global::LibsRegistrar());
            }
        }
    }
}
}
/// <summary>
/// Dispatch function for mk-end?. It calls :type as a function on the options, so a map without
/// :type, or nil, dispatches on nil. When no method is registered for nil, dispatch falls through
/// to the :default value.
/// </summary>
public class TypeOf : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword TypeKeyword;
    static TypeOf()
    {
        {
            TypeKeyword = global::clojure.lang.Keyword.intern(null, "type");
        }
    }
    public override object invoke(object game)
    {
        {
            // Reads :type from the options map; it is the dispatch function of the mk-end?
            // multimethod.
            return ((global::clojure.lang.IFn)TypeKeyword).invoke(game);
        }
    }
    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        };
        return true;

    }
}
namespace norsavel.meta_game
{
/// <summary>
/// Defines mk-end? the way defmulti does: the var is interned, given its doc and file metadata, and
/// bound to a new MultiFn only when it does not already hold one.
/// </summary>
public static class core_expr_2
{
    /// <summary>
    /// Doc for mk-end?. It states the contract every returned predicate follows: three arguments,
    /// which are game, score and summary.
    /// </summary>
    private const string EndDoc = "Return f-end? function. f-end? is a predicate that checks if a meta-game is over.\n           f-end? takes 3 args: game and score and summary.";
    /// <summary>
    /// Stored as :file metadata on the var. Nothing in this file reads it back.
    /// </summary>
    private const string SourceFile = "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/meta-game-master/src/norsavel/meta_game/core.cljc";

    /// <summary>
    /// Builds a new map with the doc and file entries each time it is called. Both setMeta calls in
    /// eval pass such a map, so the var ends up with the same doc and file whichever branch runs.
    /// </summary>
    private static global::clojure.lang.IPersistentMap EndMeta()
    {
        return (global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "doc"), EndDoc, global::clojure.lang.Keyword.intern(null, "file"), SourceFile });
    }

    public static void eval()
    {
        {
            // RT.var interns mk-end? in norsavel.meta-game.core if it does not exist yet. On a
            // first load the var therefore exists but has no root, and hasRoot is false.
            var endVar = global::clojure.lang.RT.var("norsavel.meta-game.core", "mk-end?");
            // Metadata is set before the existence check so the doc and file are refreshed even
            // when an existing multimethod is kept.
            endVar.setMeta(EndMeta());
            bool hasRoot = endVar.hasRoot();
            // The multimethod is created only when the var has no root or its root is not already
            // a MultiFn, so reloading the namespace keeps methods added earlier instead of wiping
            // them.
            if (!(hasRoot ? endVar.deref() is global::clojure.lang.MultiFn : hasRoot))
            {
                // RT.var returns the already interned var, so this is the same var as endVar.
                var rootVar = global::clojure.lang.RT.var("norsavel.meta-game.core", "mk-end?");
                // Dispatch is on (:type options): :count, :score and :sub-game-suggest select the
                // methods below, and an unknown type falls to :default, which is not added here.
                rootVar.bindRoot(new global::clojure.lang.MultiFn("mk-end?", (global::clojure.lang.IFn)((global::clojure.lang.IObj)new global::TypeOf()).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "line"), 32, global::clojure.lang.Keyword.intern(null, "column"), 12, global::clojure.lang.Keyword.intern(null, "source-span"), global::clojure.lang.RT.mapUniqueKeys(new object[] { global::clojure.lang.Keyword.intern(null, "start-line"), 32, global::clojure.lang.Keyword.intern(null, "start-column"), 12, global::clojure.lang.Keyword.intern(null, "end-line"), 32, global::clojure.lang.Keyword.intern(null, "end-column"), 51 }) })), global::clojure.lang.Keyword.intern(null, "default"), (global::clojure.lang.IRef)global::clojure.lang.RT.var("clojure.core", "global-hierarchy")));
                // Sets the metadata again after bindRoot, with the same doc and file entries as
                // before.
                rootVar.setMeta(EndMeta());
            }
        }
    }
}
}
/// <summary>
/// Predicate returned by the :count method. Example: with target 3 and score {:rounds {:records [r1
/// r2 r3]}}, the count is 3 and = returns true. With only two records it returns false, and it
/// returns false again once a fourth record is added.
/// </summary>
public class RoundCountCheck : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword RecordsKeyword;
    internal static global::clojure.lang.Keyword RoundsKeyword;
    internal static global::clojure.lang.Var CountVar;
    internal static global::clojure.lang.Var EqualsVar;
    internal static global::clojure.lang.Var GetInVar;
    /// <summary>
    /// Assigned once by CountEndFactory before the instance is returned, and only read afterwards.
    /// It is nil when the options had no :target.
    /// </summary>
    internal object target;
    static RoundCountCheck()
    {
        {
            RecordsKeyword = global::clojure.lang.Keyword.intern(null, "records");
            RoundsKeyword = global::clojure.lang.Keyword.intern(null, "rounds");
            CountVar = global::clojure.lang.RT.var("clojure.core", "count");
            EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
            GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
        }
    }
    public override object invoke(object game, object score, object summary)
    {
        {
            // The match ends when the number of round records under [:rounds :records] of score
            // equals target exactly; a missing path counts as 0. Going past target without
            // matching it never ends the match, and a nil target never equals a count.
            return ((global::clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(target, (object)global::clojure.lang.RT.count(((global::clojure.lang.IFn)GetInVar.getRawRoot()).invoke(score, global::clojure.lang.RT.vector(RoundsKeyword, RecordsKeyword))));
        }
    }
    /// <summary>
    /// Reports arity 3 only, for the game, score and summary arguments that every mk-end? predicate
    /// takes.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 3)
        {
            return false;
        };
        return true;

    }
}
/// <summary>
/// The :count method of mk-end?. It turns options into a RoundCountCheck bound to :target. invoke
/// forwards to invokeTyped, so both entry points return the same kind of instance.
/// </summary>
public class CountEndFactory : global::clojure.lang.AFunction, global::Magic.Function<global::clojure.lang.IObj, object>
{
    internal static global::clojure.lang.Keyword StartLineKeyword;
    internal static global::clojure.lang.Keyword SourceSpanKeyword;
    internal static global::clojure.lang.Keyword EndColumnKeyword;
    internal static global::clojure.lang.Keyword ColumnKeyword;
    internal static global::clojure.lang.Keyword RecordsKeyword;
    internal static global::clojure.lang.Keyword LineKeyword;
    internal static global::clojure.lang.Keyword EndLineKeyword;
    internal static global::clojure.lang.Keyword StartColumnKeyword;
    internal static global::clojure.lang.Keyword TargetKeyword;
    internal static global::clojure.lang.Keyword RoundsKeyword;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var CountVar;
    internal static global::clojure.lang.Var EqualsVar;
    internal static global::clojure.lang.Var GetInVar;
    internal static global::clojure.lang.Var SeqPredicateVar;
    static CountEndFactory()
    {
        {
            StartLineKeyword = global::clojure.lang.Keyword.intern(null, "start-line");
            SourceSpanKeyword = global::clojure.lang.Keyword.intern(null, "source-span");
            EndColumnKeyword = global::clojure.lang.Keyword.intern(null, "end-column");
            ColumnKeyword = global::clojure.lang.Keyword.intern(null, "column");
            RecordsKeyword = global::clojure.lang.Keyword.intern(null, "records");
            LineKeyword = global::clojure.lang.Keyword.intern(null, "line");
            EndLineKeyword = global::clojure.lang.Keyword.intern(null, "end-line");
            StartColumnKeyword = global::clojure.lang.Keyword.intern(null, "start-column");
            TargetKeyword = global::clojure.lang.Keyword.intern(null, "target");
            RoundsKeyword = global::clojure.lang.Keyword.intern(null, "rounds");
            SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
            CountVar = global::clojure.lang.RT.var("clojure.core", "count");
            EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
            GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
            SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
        }
    }
    public global::clojure.lang.IObj invokeTyped(object options)
    {
        {
            // seq? is true for seqs such as keyword-argument lists, and false for maps and
            // vectors. An empty seq becomes an empty map, leaving target nil. A vector is passed
            // through as is, and RT.get on a vector with a keyword key gives nil. When a key is
            // repeated in a seq, the later value is the one kept.
            object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(options);
            // Options may arrive as a seq of key/value pairs, as from keyword arguments, or as a
            // map; a seq is turned into a hash map so :target can be read either way.
            object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)options)) : options;
            // A missing :target leaves target nil; that is not checked here but in the returned
            // predicate.
            object target = global::clojure.lang.RT.get(optionMap, TargetKeyword);
            var check = new global::RoundCountCheck();
            check.target = target;
            // target is set on the instance before withMeta attaches the source-position metadata.
            // The result is typed IObj to match the Function<IObj, object> signature.
            return ((global::clojure.lang.IObj)check).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { LineKeyword, 37, ColumnKeyword, 4, SourceSpanKeyword, global::clojure.lang.RT.mapUniqueKeys(new object[] { StartLineKeyword, 37, StartColumnKeyword, 4, EndLineKeyword, 39, EndColumnKeyword, 51 }) }));
        }
    }
    /// <summary>
    /// Untyped entry point used by the MultiFn. It returns the same predicate that invokeTyped
    /// builds.
    /// </summary>
    public override object invoke(object options)
    {
        {
            return this.invokeTyped(options);
        }
    }
    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        };
        return true;

    }
}
namespace norsavel.meta_game
{
/// <summary>
/// Registers CountEndFactory under :count. The cast needs mk-end? to hold a MultiFn already, so
/// this must run after core_expr_2. Registering under :count a second time replaces the earlier
/// method.
/// </summary>
public static class core_expr_3
{
    public static void eval()
    {
        ((global::clojure.lang.MultiFn)global::clojure.lang.RT.var("norsavel.meta-game.core", "mk-end?").getRawRoot()).addMethod(global::clojure.lang.Keyword.intern(null, "count"), new global::CountEndFactory());
    }
}
}
/// <summary>
/// Predicate returned by the :score method. It reads the per-player totals at [:rounds :total] of
/// score and compares their maximum or minimum with target. It returns the shared boxed true or
/// false, or the false from coll? when the totals are absent.
/// </summary>
public class ScoreRangeCheck : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword TotalKeyword;
    internal static global::clojure.lang.Keyword RoundsKeyword;
    internal static global::clojure.lang.Var CollPredicateVar;
    internal static global::clojure.lang.Var MaxVar;
    internal static global::clojure.lang.Var ApplyVar;
    internal static global::clojure.lang.Var MinVar;
    internal static global::clojure.lang.Var GetInVar;
    /// <summary>
    /// Assigned by ScoreEndFactory. Its sign chooses between the ceiling comparison and the floor
    /// comparison in invoke.
    /// </summary>
    internal object target;
    static ScoreRangeCheck()
    {
        {
            TotalKeyword = global::clojure.lang.Keyword.intern(null, "total");
            RoundsKeyword = global::clojure.lang.Keyword.intern(null, "rounds");
            CollPredicateVar = global::clojure.lang.RT.var("clojure.core", "coll?");
            MaxVar = global::clojure.lang.RT.var("clojure.core", "max");
            ApplyVar = global::clojure.lang.RT.var("clojure.core", "apply");
            MinVar = global::clojure.lang.RT.var("clojure.core", "min");
            GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
        }
    }
    public override object invoke(object game, object score, object summary)
    {
        {
            var totals = ((global::clojure.lang.IFn)GetInVar.getRawRoot()).invoke(score, global::clojure.lang.RT.vector(RoundsKeyword, TotalKeyword));
            var isColl = ((global::clojure.lang.IFn)CollPredicateVar.getRawRoot()).invoke(totals);
            // When [:rounds :total] is missing or not a collection, coll? returns false and that
            // value is returned, so the check never applies max or min to a nil value.
            if (!(isColl is bool ? (bool)isColl : isColl != null))
            {
                return isColl;
            }
            // A positive target is a ceiling: the match ends once the highest total reaches it. A
            // zero or negative target is a floor: the match ends once the lowest total falls to
            // it. For example, target 100 with totals [40 100] ends; target -20 with totals [5
            // -20] ends.
            bool reached = global::clojure.lang.Numbers.isPos(target)
                ? global::clojure.lang.Numbers.gte(((global::clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(MaxVar.getRawRoot(), totals), target)
                : global::clojure.lang.Numbers.lte(((global::clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(MinVar.getRawRoot(), totals), target);
            // Boxes the comparison as the shared constants, the same objects that
            // SubGameEndCheck.invoke returns.
            return reached ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }
    }
    public override bool HasArity(int n)
    {
        if (n != 3)
        {
            return false;
        };
        return true;

    }
}
/// <summary>
/// The :score method of mk-end?. It reads :target the same way CountEndFactory does and returns a
/// ScoreRangeCheck that carries it.
/// </summary>
public class ScoreEndFactory : global::clojure.lang.AFunction, global::Magic.Function<global::clojure.lang.IObj, object>
{
    internal static global::clojure.lang.Keyword StartLineKeyword;
    internal static global::clojure.lang.Keyword SourceSpanKeyword;
    internal static global::clojure.lang.Keyword EndColumnKeyword;
    internal static global::clojure.lang.Keyword ColumnKeyword;
    internal static global::clojure.lang.Keyword TotalKeyword;
    internal static global::clojure.lang.Keyword LineKeyword;
    internal static global::clojure.lang.Keyword EndLineKeyword;
    internal static global::clojure.lang.Keyword StartColumnKeyword;
    internal static global::clojure.lang.Keyword TargetKeyword;
    internal static global::clojure.lang.Keyword RoundsKeyword;
    internal static global::clojure.lang.Var CollVar;
    internal static global::clojure.lang.Var MaxVar;
    internal static global::clojure.lang.Var ApplyVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var MinVar;
    internal static global::clojure.lang.Var GetInVar;
    internal static global::clojure.lang.Var SeqPredicateVar;
    static ScoreEndFactory()
    {
        {
            StartLineKeyword = global::clojure.lang.Keyword.intern(null, "start-line");
            SourceSpanKeyword = global::clojure.lang.Keyword.intern(null, "source-span");
            EndColumnKeyword = global::clojure.lang.Keyword.intern(null, "end-column");
            ColumnKeyword = global::clojure.lang.Keyword.intern(null, "column");
            TotalKeyword = global::clojure.lang.Keyword.intern(null, "total");
            LineKeyword = global::clojure.lang.Keyword.intern(null, "line");
            EndLineKeyword = global::clojure.lang.Keyword.intern(null, "end-line");
            StartColumnKeyword = global::clojure.lang.Keyword.intern(null, "start-column");
            TargetKeyword = global::clojure.lang.Keyword.intern(null, "target");
            RoundsKeyword = global::clojure.lang.Keyword.intern(null, "rounds");
            CollVar = global::clojure.lang.RT.var("clojure.core", "coll?");
            MaxVar = global::clojure.lang.RT.var("clojure.core", "max");
            ApplyVar = global::clojure.lang.RT.var("clojure.core", "apply");
            SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
            MinVar = global::clojure.lang.RT.var("clojure.core", "min");
            GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
            SeqPredicateVar = global::clojure.lang.RT.var("clojure.core", "seq?");
        }
    }
    public global::clojure.lang.IObj invokeTyped(object options)
    {
        {
            object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(options);
            // Same handling as in CountEndFactory: keyword-argument seqs become a map before
            // :target is read.
            object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((global::clojure.lang.ISeq)options)) : options;
            // Example: options (:type :score :target 100) arrive as a seq, become a map, and give
            // target 100. The returned check then ends the match once the highest total is at
            // least 100.
            object target = global::clojure.lang.RT.get(optionMap, TargetKeyword);
            var check = new global::ScoreRangeCheck();
            // target is captured on the new instance so each call to mk-end? yields its own
            // predicate; instances are not shared.
            check.target = target;
            // The returned IObj carries source-position metadata. Each call builds a new
            // ScoreRangeCheck, so two mk-end? calls with different targets do not affect each
            // other.
            return ((global::clojure.lang.IObj)check).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { LineKeyword, 44, ColumnKeyword, 4, SourceSpanKeyword, global::clojure.lang.RT.mapUniqueKeys(new object[] { StartLineKeyword, 44, StartColumnKeyword, 4, EndLineKeyword, 49, EndColumnKeyword, 54 }) }));
        }
    }
    public override object invoke(object options)
    {
        {
            return this.invokeTyped(options);
        }
    }
    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        };
        return true;

    }
}
namespace norsavel.meta_game
{
/// <summary>
/// Registers ScoreEndFactory under :score. Like the :count registration, it depends on core_expr_2
/// having bound mk-end? to a MultiFn first.
/// </summary>
public static class core_expr_4
{
    public static void eval()
    {
        ((global::clojure.lang.MultiFn)global::clojure.lang.RT.var("norsavel.meta-game.core", "mk-end?").getRawRoot()).addMethod(global::clojure.lang.Keyword.intern(null, "score"), new global::ScoreEndFactory());
    }
}
}
/// <summary>
/// Predicate returned by the :sub-game-suggest method. It ends the match when the current sub-game
/// reports that it has ended and the last round record in summary has no pending next progress.
/// Example: -end? true with a last record {:upgrade {:next-progress []}} gives true, and the same
/// with a non-empty :next-progress gives false.
/// </summary>
public class SubGameEndCheck : global::clojure.lang.AFunction, global::Magic.Function<bool, object, object, object>
{
    internal static global::clojure.lang.Keyword SubGameKeyword;
    internal static global::clojure.lang.Keyword RecordsKeyword;
    internal static global::clojure.lang.Keyword UpgradeKeyword;
    internal static global::clojure.lang.Keyword RoundsKeyword;
    internal static global::clojure.lang.Keyword NextProgressKeyword;
    internal static global::clojure.lang.Var NotEmptyVar;
    internal static global::clojure.lang.Var EndPredicateVar;
    internal static global::clojure.lang.Var LastVar;
    internal static global::clojure.lang.Var GetInVar;
    internal static global::clojure.lang.Var EmptyPredicateVar;
    static SubGameEndCheck()
    {
        {
            SubGameKeyword = global::clojure.lang.Keyword.intern(null, "sub-game");
            RecordsKeyword = global::clojure.lang.Keyword.intern(null, "records");
            UpgradeKeyword = global::clojure.lang.Keyword.intern(null, "upgrade");
            RoundsKeyword = global::clojure.lang.Keyword.intern(null, "rounds");
            NextProgressKeyword = global::clojure.lang.Keyword.intern(null, "next-progress");
            NotEmptyVar = global::clojure.lang.RT.var("clojure.core", "not-empty");
            EndPredicateVar = global::clojure.lang.RT.var("norsavel.game-protocols.game", "-end?");
            LastVar = global::clojure.lang.RT.var("clojure.core", "last");
            GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
            EmptyPredicateVar = global::clojure.lang.RT.var("clojure.core", "empty?");
        }
    }
    public bool invokeTyped(object game, object score, object summary)
    {
        {
            // :records is looked up under :rounds of summary, not score; with no records, last
            // gives nil and the check below ends up false.
            var lastRecord = ((global::clojure.lang.IFn)LastVar.getRawRoot()).invoke(((global::clojure.lang.IFn)RecordsKeyword).invoke(((global::clojure.lang.IFn)RoundsKeyword).invoke(summary)));
            // The sub-game is read from :sub-game of game and must support the -end? protocol
            // method; when it reports not ended, that value is the result and records are not
            // examined.
            var subGameEnded = ((global::clojure.lang.IFn)EndPredicateVar.getRawRoot()).invoke(((global::clojure.lang.IFn)SubGameKeyword).invoke(game));
            object result;
            // A false or nil value from -end? counts as not ended. That value is kept as the
            // result and then passed through booleanCast as false.
            if (!(subGameEnded is bool ? (bool)subGameEnded : subGameEnded != null))
            {
                result = subGameEnded;
            }
            else
            {
                // not-empty turns an empty or nil last record into nil, so a sub-game that ended
                // with no record does not end the match.
                var notEmpty = ((global::clojure.lang.IFn)NotEmptyVar.getRawRoot()).invoke(lastRecord);
                // The match ends only when the last record's [:upgrade :next-progress] is empty or
                // absent; any pending progress keeps the match going.
                result = (notEmpty is bool ? (bool)notEmpty : notEmpty != null)
                    ? ((global::clojure.lang.IFn)EmptyPredicateVar.getRawRoot()).invoke(((global::clojure.lang.IFn)GetInVar.getRawRoot()).invoke(lastRecord, global::clojure.lang.RT.vector(UpgradeKeyword, NextProgressKeyword)))
                    : notEmpty;
            }
            // booleanCast maps nil and false to false and any other value to true, so the typed
            // result is always a plain bool.
            return global::clojure.lang.RT.booleanCast(result);
        }
    }
    public override object invoke(object game, object score, object summary)
    {
        {
            // Returns the shared boxed true or false so callers receive the same objects that
            // Clojure treats as booleans.
            return this.invokeTyped(game, score, summary) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }
    }
    public override bool HasArity(int n)
    {
        if (n != 3)
        {
            return false;
        };
        return true;

    }
}
/// <summary>
/// The :sub-game-suggest method of mk-end?. It needs no options and returns a new SubGameEndCheck
/// that carries source-position metadata.
/// </summary>
public class SubGameSuggestFactory : global::clojure.lang.AFunction, global::Magic.Function<global::clojure.lang.IObj, object>
{
    internal static global::clojure.lang.Keyword StartLineKeyword;
    internal static global::clojure.lang.Keyword SourceSpanKeyword;
    internal static global::clojure.lang.Keyword EndColumnKeyword;
    internal static global::clojure.lang.Keyword SubGameKeyword;
    internal static global::clojure.lang.Keyword ColumnKeyword;
    internal static global::clojure.lang.Keyword RecordsKeyword;
    internal static global::clojure.lang.Keyword UpgradeKeyword;
    internal static global::clojure.lang.Keyword LineKeyword;
    internal static global::clojure.lang.Keyword EndLineKeyword;
    internal static global::clojure.lang.Keyword StartColumnKeyword;
    internal static global::clojure.lang.Keyword RoundsKeyword;
    internal static global::clojure.lang.Keyword NextProgressKeyword;
    internal static global::clojure.lang.Var NotEmptyVar;
    internal static global::clojure.lang.Var EndPredicateVar;
    internal static global::clojure.lang.Var LastVar;
    internal static global::clojure.lang.Var GetInVar;
    internal static global::clojure.lang.Var EmptyPredicateVar;
    static SubGameSuggestFactory()
    {
        {
            StartLineKeyword = global::clojure.lang.Keyword.intern(null, "start-line");
            SourceSpanKeyword = global::clojure.lang.Keyword.intern(null, "source-span");
            EndColumnKeyword = global::clojure.lang.Keyword.intern(null, "end-column");
            SubGameKeyword = global::clojure.lang.Keyword.intern(null, "sub-game");
            ColumnKeyword = global::clojure.lang.Keyword.intern(null, "column");
            RecordsKeyword = global::clojure.lang.Keyword.intern(null, "records");
            UpgradeKeyword = global::clojure.lang.Keyword.intern(null, "upgrade");
            LineKeyword = global::clojure.lang.Keyword.intern(null, "line");
            EndLineKeyword = global::clojure.lang.Keyword.intern(null, "end-line");
            StartColumnKeyword = global::clojure.lang.Keyword.intern(null, "start-column");
            RoundsKeyword = global::clojure.lang.Keyword.intern(null, "rounds");
            NextProgressKeyword = global::clojure.lang.Keyword.intern(null, "next-progress");
            NotEmptyVar = global::clojure.lang.RT.var("clojure.core", "not-empty");
            EndPredicateVar = global::clojure.lang.RT.var("norsavel.game-protocols.game", "-end?");
            LastVar = global::clojure.lang.RT.var("clojure.core", "last");
            GetInVar = global::clojure.lang.RT.var("clojure.core", "get-in");
            EmptyPredicateVar = global::clojure.lang.RT.var("clojure.core", "empty?");
        }
    }
    public global::clojure.lang.IObj invokeTyped(object options)
    {
        {
            // Options are ignored: this variant needs no target, and every call returns a new
            // SubGameEndCheck.
            return ((global::clojure.lang.IObj)new global::SubGameEndCheck()).withMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(new object[] { LineKeyword, 54, ColumnKeyword, 4, SourceSpanKeyword, global::clojure.lang.RT.mapUniqueKeys(new object[] { StartLineKeyword, 54, StartColumnKeyword, 4, EndLineKeyword, 59, EndColumnKeyword, 77 }) }));
        }
    }
    public override object invoke(object options)
    {
        {
            return this.invokeTyped(options);
        }
    }
    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        };
        return true;

    }
}
namespace norsavel.meta_game
{
/// <summary>
/// Registers SubGameSuggestFactory under :sub-game-suggest. Like the other two registrations, it
/// must run after core_expr_2.
/// </summary>
public static class core_expr_5
{
    public static void eval()
    {
        ((global::clojure.lang.MultiFn)global::clojure.lang.RT.var("norsavel.meta-game.core", "mk-end?").getRawRoot()).addMethod(global::clojure.lang.Keyword.intern(null, "sub-game-suggest"), new global::SubGameSuggestFactory());
    }
}
}
/// <summary>
/// Reads :type from its single argument in the same way as TypeOf, returning nil for a map without
/// :type or for nil.
/// </summary>
public class TypeLookup : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Keyword TypeKeyword;
    static TypeLookup()
    {
        {
            TypeKeyword = global::clojure.lang.Keyword.intern(null, "type");
        }
    }
    /// <summary>
    /// Calls the keyword as a function, which looks itself up in the argument, so no separate get
    /// call is needed.
    /// </summary>
    public override object invoke(object game)
    {
        {
            return ((global::clojure.lang.IFn)TypeKeyword).invoke(game);
        }
    }
    public override bool HasArity(int n)
    {
        if (n != 1)
        {
            return false;
        };
        return true;

    }
}
