/// <summary>
/// Loads the nornerio.eqw.playing namespace by running its top-level steps in a fixed order.
/// eqw_expr_3 runs first: it switches to the namespace, records it as loaded and requires its
/// dependencies. Initialize then calls the playing_expr steps one after another in index order. The
/// steps share state only through the Clojure var and namespace registry. So a step that reads a
/// var's root while loading, such as the robot-move registration near the end, must run after the
/// step that binds that var.
/// </summary>
public static class ModuleLoader
{
    /// <summary>
    /// Call order is load order. Steps that only store Var references, like playing_expr_32, still
    /// work if moved, because they resolve the root later when called. Steps that read a root while
    /// loading, like playing_expr_104, break if moved ahead of the step that binds it.
    /// </summary>
    public static void Initialize()
    {
        // Creates nornerio.eqw.playing and pulls in its dependencies. Every var bound after this
        // lands in that namespace.
        nornerio.eqw_expr_3.eval();
        nornerio.eqw.playing_expr_0.eval();
        nornerio.eqw.playing_expr_1.eval();
        nornerio.eqw.playing_expr_2.eval();
        nornerio.eqw.playing_expr_3.eval();
        nornerio.eqw.playing_expr_4.eval();
        nornerio.eqw.playing_expr_5.eval();
        nornerio.eqw.playing_expr_6.eval();
        nornerio.eqw.playing_expr_7.eval();
        nornerio.eqw.playing_expr_8.eval();
        nornerio.eqw.playing_expr_9.eval();
        nornerio.eqw.playing_expr_10.eval();
        nornerio.eqw.playing_expr_11.DefineLeaderMove();
        nornerio.eqw.playing_expr_12.DefineRoundFinishPlaceholder();
        nornerio.eqw.playing_expr_13.DefineRoundFinished();
        nornerio.eqw.playing_expr_14.DefineFirstInRound();
        nornerio.eqw.playing_expr_15.DefineFirstInRoundPlaceholder();
        nornerio.eqw.playing_expr_16.DefineCardsCountInvalid();
        nornerio.eqw.playing_expr_17.DefineCardsCountPlaceholder();
        nornerio.eqw.playing_expr_18.DefineSmallerCards();
        nornerio.eqw.playing_expr_19.DefineSmallerCardsPlaceholder();
        nornerio.eqw.playing_expr_20.DefineSmallerTractor();
        nornerio.eqw.playing_expr_21.eval();
        nornerio.eqw.playing_expr_22.eval();
        nornerio.eqw.playing_expr_23.eval();
        nornerio.eqw.playing_expr_24.eval();
        nornerio.eqw.playing_expr_25.eval();
        nornerio.eqw.playing_expr_26.eval();
        nornerio.eqw.playing_expr_27.eval();
        nornerio.eqw.playing_expr_28.eval();
        nornerio.eqw.playing_expr_29.eval();
        nornerio.eqw.playing_expr_30.eval();
        nornerio.eqw.playing_expr_31.eval();
        nornerio.eqw.playing_expr_32.eval();
        nornerio.eqw.playing_expr_33.eval();
        nornerio.eqw.playing_expr_34.eval();
        nornerio.eqw.playing_expr_35.eval();
        nornerio.eqw.playing_expr_36.eval();
        nornerio.eqw.playing_expr_37.eval();
        nornerio.eqw.playing_expr_38.eval();
        nornerio.eqw.playing_expr_39.eval();
        nornerio.eqw.playing_expr_40.eval();
        nornerio.eqw.playing_expr_41.eval();
        nornerio.eqw.playing_expr_42.eval();
        nornerio.eqw.playing_expr_43.eval();
        nornerio.eqw.playing_expr_44.eval();
        nornerio.eqw.playing_expr_45.eval();
        nornerio.eqw.playing_expr_46.eval();
        nornerio.eqw.playing_expr_47.eval();
        nornerio.eqw.playing_expr_48.eval();
        nornerio.eqw.playing_expr_49.eval();
        nornerio.eqw.playing_expr_50.eval();
        nornerio.eqw.playing_expr_51.eval();
        nornerio.eqw.playing_expr_52.eval();
        nornerio.eqw.playing_expr_53.eval();
        nornerio.eqw.playing_expr_54.eval();
        nornerio.eqw.playing_expr_55.Register();
        nornerio.eqw.playing_expr_56.Register();
        nornerio.eqw.playing_expr_57.Register();
        nornerio.eqw.playing_expr_58.Register();
        nornerio.eqw.playing_expr_59.Register();
        nornerio.eqw.playing_expr_60.Register();
        nornerio.eqw.playing_expr_61.DefineBuildHintMainQueue();
        nornerio.eqw.playing_expr_62.DoNothing();
        nornerio.eqw.playing_expr_63.DefineAdvance();
        nornerio.eqw.playing_expr_64.RegisterDeclareThrowFailed();
        nornerio.eqw.playing_expr_65.DoNothing();
        nornerio.eqw.playing_expr_66.RegisterThrowFailedPlay();
        nornerio.eqw.playing_expr_67.DoNothing();
        nornerio.eqw.playing_expr_68.DefineCompensateThrowFailed();
        nornerio.eqw.playing_expr_69.DoNothing();
        nornerio.eqw.playing_expr_70.DefineMakeBeatFn();
        nornerio.eqw.playing_expr_71.Define();
        nornerio.eqw.playing_expr_72.Define();
        nornerio.eqw.playing_expr_73.Define();
        nornerio.eqw.playing_expr_74.Define();
        nornerio.eqw.playing_expr_75.Define();
        nornerio.eqw.playing_expr_76.Define();
        nornerio.eqw.playing_expr_77.Define();
        nornerio.eqw.playing_expr_78.Bind();
        nornerio.eqw.playing_expr_79.Bind();
        nornerio.eqw.playing_expr_80.Bind();
        nornerio.eqw.playing_expr_81.Bind();
        nornerio.eqw.playing_expr_82.Bind();
        nornerio.eqw.playing_expr_83.Bind();
        nornerio.eqw.playing_expr_84.Bind();
        nornerio.eqw.playing_expr_85.Bind();
        nornerio.eqw.playing_expr_86.Bind();
        nornerio.eqw.playing_expr_87.Bind();
        nornerio.eqw.playing_expr_88.Bind();
        nornerio.eqw.playing_expr_89.eval();
        nornerio.eqw.playing_expr_90.eval();
        nornerio.eqw.playing_expr_91.eval();
        nornerio.eqw.playing_expr_92.eval();
        nornerio.eqw.playing_expr_93.eval();
        nornerio.eqw.playing_expr_94.eval();
        nornerio.eqw.playing_expr_95.eval();
        nornerio.eqw.playing_expr_96.eval();
        nornerio.eqw.playing_expr_97.eval();
        nornerio.eqw.playing_expr_98.eval();
        nornerio.eqw.playing_expr_99.eval();
        nornerio.eqw.playing_expr_100.eval();
        nornerio.eqw.playing_expr_101.eval();
        nornerio.eqw.playing_expr_102.eval();
        nornerio.eqw.playing_expr_103.eval();
        // This casts the robot-move root to MultiFn, so it throws unless an earlier step has
        // already bound that var to a multimethod.
        nornerio.eqw.playing_expr_104.Register();
        nornerio.eqw.playing_expr_105.NoOp();
    }
}

namespace nornerio
{
    /// <summary>
    /// Sets up the nornerio.eqw.playing namespace before any of its vars are bound; Initialize
    /// calls it first.
    /// </summary>
    public static class eqw_expr_3
    {
        /// <summary>
        /// Each step builds the namespace symbol afresh with the same doc metadata. in-ns creates
        /// the namespace if it is missing and makes it current. resetMeta then sets the namespace's
        /// own metadata to that doc map.
        /// </summary>
        public static void eval()
        {
            ((clojure.lang.IFn)(clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot())).invoke((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern((string)null, "nornerio.eqw.playing")).withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "doc"), "打牌模块")));
            ((clojure.lang.AReference)(clojure.lang.Namespace.find((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern((string)null, "nornerio.eqw.playing")).withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "doc"), "打牌模块"))))).resetMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "doc"), "打牌模块"));
            ((clojure.lang.IFn)(new NamespaceReferrer())).invoke();
            // Symbol equality ignores metadata, so this compares only the name; the loaded-libs
            // entry is skipped only for clojure.core itself.
            if (!((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern((string)null, "nornerio.eqw.playing")).withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "doc"), "打牌模块"))).Equals(clojure.lang.Symbol.intern((string)null, "clojure.core")))
            {
                // commute throws outside a transaction, so the update of *loaded-libs* runs inside
                // one.
                clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)(new PlayingNamespaceDeclarer()));
            }
        }
    }
}

/// <summary>
/// Runs the namespace's refer and require clauses. Everything public in clojure.core becomes usable
/// unqualified, and two libraries are loaded under the aliases card and core.
/// </summary>
public class NamespaceReferrer : clojure.lang.AFunction
{
    /// <summary>
    /// Resolved once in the static constructor and dereferenced at call time, so each call sees
    /// whatever root the var holds then.
    /// </summary>
    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;

    static NamespaceReferrer()
    {
        ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }

    public override object invoke()
    {
        // Pushes a frame that binds nothing, so the pop in finally always has a matching push,
        // even when refer or require throws.
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((clojure.lang.IFn)ReferVar.getRawRoot()).invoke(clojure.lang.Symbol.intern((string)null, "clojure.core"));

            // require loads each library only if it is not loaded yet. It adds the alias in the
            // current namespace, which eqw_expr_3 has just made nornerio.eqw.playing.
            return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke(((clojure.lang.APersistentVector)(clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "norsavel.poker-utils.card"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "card")))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "nornerio.eqw.core"), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "core")))));
        }
        finally
        {
            // Restores the thread bindings that were in force before the push.
            clojure.lang.Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only a zero-argument call is supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 0)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Marks nornerio.eqw.playing as loaded, so a later require of it does not load it again.
/// </summary>
public class PlayingNamespaceDeclarer : clojure.lang.AFunction
{
    /// <summary>
    /// Resolved once by the static constructor below.
    /// </summary>
    internal static clojure.lang.Var DerefVar;
    internal static clojure.lang.Var CommuteVar;
    internal static clojure.lang.Var ConjVar;

    static PlayingNamespaceDeclarer()
    {
        DerefVar = clojure.lang.RT.var("clojure.core", "deref");
        CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj");
    }

    /// <summary>
    /// Returns the new value of the *loaded-libs* set.
    /// </summary>
    public override object invoke()
    {
        // Dereferencing the *loaded-libs* var yields its ref, and commute with conj adds the
        // namespace symbol to the set. If the set already holds that symbol, conj leaves it
        // unchanged, so running this again does not add a duplicate.
        return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke(((clojure.lang.IFn)DerefVar.getRawRoot()).invoke(clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), ((clojure.lang.Symbol)((clojure.lang.IObj)clojure.lang.Symbol.intern((string)null, "nornerio.eqw.playing")).withMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "doc"), "打牌模块"))));
    }

    /// <summary>
    /// Accepts only zero arguments, which is how runInTransaction calls it.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 0)
        {
            return false;
        }
        return true;
    }
}
