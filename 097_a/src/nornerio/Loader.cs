/*
 * Loads the Clojure namespace nornerio.eqw.score on the .NET runtime through clojure.lang: it
 * switches to that namespace, refers clojure.core, pulls find-multiplier from nornerio.eqw.utils
 * and records the namespace as loaded. It then defines three multimethods: win-points, dispatched
 * on its type argument; score-independence, dispatched on the key of a [key opts] entry; and
 * final-rule-points, dispatched on a rule's :type. It registers methods on them: beat-each-other
 * and default for win-points, chong-guan for score-independence and rounds-total for
 * final-rule-points. The chong-guan method builds one count vector per player and passes each
 * through win-points, then scales it by the point factor. All functions reach one another through
 * namespace vars whose roots are read at call time, so a var must be defined before the step that
 * first uses it.
 */
using System;
using clojure.lang;

/// <summary>
/// Runs the generated load steps for the score namespace in one fixed sequence, each as a static
/// call; the order is the dependency order between the steps.
/// </summary>
public static class ScoreBootstrap
{

    public static void Initialize()
    {

        // Must run first: it switches the current namespace to nornerio.eqw.score and loads the
        // utils dependency before any var below is defined in it.
        nornerio.eqw_expr_4.Evaluate();
        // Each multimethod is created (expr_0, _4, _7) before the steps that add methods to it
        // (expr_1, _2, _5, _8), because addMethod casts the var's root to MultiFn.
        nornerio.eqw.score_expr_0.Evaluate();
        nornerio.eqw.score_expr_1.Evaluate();
        nornerio.eqw.score_expr_2.Evaluate();
        nornerio.eqw.score_expr_3.Evaluate();
        nornerio.eqw.score_expr_4.Evaluate();
        nornerio.eqw.score_expr_5.Evaluate();
        nornerio.eqw.score_expr_6.Evaluate();
        nornerio.eqw.score_expr_7.Evaluate();
        nornerio.eqw.score_expr_8.Evaluate();
        nornerio.eqw.score_expr_9.Evaluate();
        nornerio.eqw.score_expr_10.Register();
        nornerio.eqw.score_expr_11.Register();
        nornerio.eqw.score_expr_12.Register();
        nornerio.eqw.score_expr_13.Register();
        nornerio.eqw.score_expr_14.Register();
        nornerio.eqw.score_expr_15.Register();
        nornerio.eqw.score_expr_16.Register();
        nornerio.eqw.score_expr_17.Register();
        nornerio.eqw.score_expr_18.Register();
        nornerio.eqw.score_expr_19.Register();
        nornerio.eqw.score_expr_20.Register();
        nornerio.eqw.score_expr_21.Register();
        nornerio.eqw.score_expr_22.Register();
        nornerio.eqw.score_expr_23.Register();
        nornerio.eqw.score_expr_24.DefineIndependenceScore();
        nornerio.eqw.score_expr_25.Placeholder();
        nornerio.eqw.score_expr_26.DefineSingleRulePoints();
        nornerio.eqw.score_expr_27.DefineApplyRaiseMuls();
        nornerio.eqw.score_expr_28.Placeholder();
        nornerio.eqw.score_expr_29.eval();
        nornerio.eqw.score_expr_30.eval();
        nornerio.eqw.score_expr_31.eval();
        nornerio.eqw.score_expr_32.eval();
        nornerio.eqw.score_expr_33.RegisterMkScoreRound();
        nornerio.eqw.score_expr_34.RegisterMkScore();
        nornerio.eqw.score_expr_35.Initialize();
    }
}
/// <summary>
/// Zero-argument function run once by eqw_expr_4 right after in-ns, so refer and require act on
/// nornerio.eqw.score as the current namespace.
/// </summary>
public class UtilsLoader : AFunction
{
    /// <summary>
    /// Var handles are resolved once in the static constructor, but their roots are read on every
    /// call, so a later rebinding of refer or require is picked up.
    /// </summary>
    internal static Var ReferVar;
    internal static Var RequireVar;
    static UtilsLoader()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }
    public UtilsLoader()
    {
    }

    /// <summary>
    /// Refers clojure.core and requires nornerio.eqw.utils, taking only find-multiplier from it.
    /// </summary>
    public override Object invoke()
    {
        // An empty binding frame is pushed so that whatever refer and require bind stays local to
        // this call; the finally block always pops it, even when require throws.
        Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke((Object)Symbol.intern((string)null, "clojure.core"));
            // Equivalent to (require '[nornerio.eqw.utils :refer [find-multiplier]]): it loads the
            // utils namespace unless it is already loaded, maps only find-multiplier into the
            // current namespace, and returns the require result.
            return ((IFn)RequireVar.getRawRoot()).invoke((Object)((APersistentVector)RT.vector(new Object[]
            {
                Symbol.intern((string)null, "nornerio.eqw.utils"),
                Keyword.intern((string)null, "refer"),
                ((APersistentVector)RT.vector(new Object[]
                    {Symbol.intern((string)null, "find-multiplier")}))
            })));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Accepts only the zero-argument arity, which matches the single invoke override.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 0) return false;
        return true;
    }
}
/// <summary>
/// Records nornerio.eqw.score in clojure.core's loaded-libs set, so a later require of that
/// namespace does not load it again.
/// </summary>
public class ScoreLibRegistrar : AFunction
{
    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;
    static ScoreLibRegistrar()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public ScoreLibRegistrar()
    {
    }

    /// <summary>
    /// Conj-es the namespace symbol onto *loaded-libs* through commute, so it has to run inside a
    /// transaction, as eqw_expr_4 does.
    /// </summary>
    public override Object invoke()
    {
        // The deref of the *loaded-libs* var yields the ref it holds; commute then queues a conj
        // of the symbol onto that set, and conj of a symbol already present leaves the set
        // unchanged.
        return ((IFn)CommuteVar.getRawRoot()).invoke(
            ((IFn)DerefVar.getRawRoot()).invoke((Object)RT.var("clojure.core", "*loaded-libs*")),
            ConjVar.getRawRoot(),
            Symbol.intern((string)null, "nornerio.eqw.score"));
    }

    /// <summary>
    /// Zero-argument only, like UtilsLoader.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 0) return false;
        return true;
    }
}
namespace nornerio
{
    /// <summary>
    /// Namespace preamble. The order of its steps matters: refer and require act on whatever
    /// namespace in-ns made current, and if require throws, Evaluate stops before the namespace is
    /// registered as loaded.
    /// </summary>
    public static class eqw_expr_4
    {
        public static void Evaluate()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern((string)null, "nornerio.eqw.score"));
            ((IFn)new UtilsLoader()).invoke();
            // The namespace is recorded as loaded only when it is not clojure.core.
            if (!Symbol.intern((string)null, "nornerio.eqw.score").Equals(Symbol.intern((string)null, "clojure.core")))
            {
                // runInTransaction joins the current STM transaction or starts a new one, which
                // commute requires; the registrar's return value is discarded.
                LockingTransaction.runInTransaction((IFn)new ScoreLibRegistrar());
            }
        }
    }
}
/// <summary>
/// Example: (win-points :beat-each-other [3 1 2]) dispatches on :beat-each-other and never inspects
/// the vector.
/// </summary>
public class TypeSelector : AFunction
{
    public TypeSelector()
    {
    }

    /// <summary>
    /// Dispatch for win-points: the type argument is the dispatch value and the points are ignored.
    /// Unknown types fall to :default.
    /// </summary>
    public override Object invoke(Object type, Object _points)
    {
        return type;
    }

    public override bool HasArity(int i)
    {
        // Only two-argument calls are accepted, which matches the two-argument methods registered
        // on win-points.
        if (i != 2) return false;
        return true;
    }
}
namespace nornerio.eqw
{
    /// <summary>
    /// Defines win-points as a multimethod keyed by TypeSelector, with :default as the fallback
    /// dispatch value. Dispatch values are matched through the global hierarchy, so keywords
    /// related by derive can also select a method.
    /// </summary>
    public static class score_expr_0
    {
        public static void Evaluate()
        {
            Var declaredVar = RT.var("nornerio.eqw.score", "win-points");
            // Doc and file metadata are set before the root check and again after binding, so the
            // var carries them whichever branch runs.
            declaredVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
            {
                Keyword.intern((string)null, "doc"),
                "Calculate all players win-points from player\'s single points",
                Keyword.intern((string)null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"
            }));

            // The root is rebound only when win-points has none or holds something other than a
            // MultiFn, so running this again keeps the methods already added to it.
            Var existingVar = declaredVar;
            bool hasRoot = existingVar.hasRoot();
            if (!hasRoot || !(existingVar.deref() is MultiFn))
            {
                Var rootVar = RT.var("nornerio.eqw.score", "win-points");
                // The dispatch function's metadata holds only source positions; dispatch reads
                // nothing from it.
                rootVar.bindRoot((Object)new MultiFn("win-points",
                    (IFn)((IObj)new TypeSelector()).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
                    {
                        Keyword.intern((string)null, "line"), (object)6,
                        Keyword.intern((string)null, "column"), (object)4,
                        Keyword.intern((string)null, "source-span"),
                        (APersistentMap)RT.mapUniqueKeys(new Object[]
                        {
                            Keyword.intern((string)null, "start-line"), (object)6,
                            Keyword.intern((string)null, "start-column"), (object)4,
                            Keyword.intern((string)null, "end-line"), (object)6,
                            Keyword.intern((string)null, "end-column"), (object)27
                        })
                    })),
                    Keyword.intern((string)null, "default"),
                    (IRef)RT.var("clojure.core", "global-hierarchy")));
                rootVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
                {
                    Keyword.intern((string)null, "doc"),
                    "Calculate all players win-points from player\'s single points",
                    Keyword.intern((string)null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"
                }));
            }
        }
    }
}

/// <summary>
/// Per-element mapping function, built fresh for each beat-each-other call and holding that call's
/// player count and point total.
/// </summary>
public class ScaledSumDelta : AFunction
{
    internal static Var MinusVar;
    internal static Var MultiplyVar;
    /// <summary>
    /// Set by BeatEachOtherPoints to the number of points; it is the n in point * n - sum.
    /// </summary>
    internal int Multiplier;
    /// <summary>
    /// Total of all points, computed once per call, so each element costs one multiply and one
    /// subtract.
    /// </summary>
    internal Object sum;
    static ScaledSumDelta()
    {
        MinusVar = RT.var("clojure.core", "-");
        MultiplyVar = RT.var("clojure.core", "*");
    }
    public ScaledSumDelta()
    {
    }

    /// <summary>
    /// Computes point * Multiplier - sum. With Multiplier set to the player count n, each player
    /// gains from every other player the difference between their points. Example: points [3 1 2]
    /// give sum 6 and n 3, so the result is [3 -3 0]. The results always add up to zero.
    /// </summary>
    public override Object invoke(Object point)
    {
        // The formula works because a player's difference with itself is zero. Summing (point -
        // other) over the others gives point * n - sum; for 3 in [3 1 2], (3-1) + (3-2) = 3 and
        // 3*3 - 6 = 3.
        return ((IFn)MinusVar.getRawRoot()).invoke((Object)((IFn)MultiplyVar.getRawRoot()).invoke(point,
            (object)Multiplier), this.sum);
    }

    public override bool HasArity(int i)
    {
        if (i != 1) return false;
        return true;
    }
}
/// <summary>
/// The win-points method for :beat-each-other. It ignores the type argument and returns a vector
/// through mapv, so any seqable points collection comes back as a vector.
/// </summary>
public class BeatEachOtherPoints : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;

    internal static Var MapVecFn;
    internal static Var MinusFn;
    internal static Var ApplyFn;
    internal static Var CountFn;
    internal static Var PlusFn;
    internal static Var MultiplyFn;
    static BeatEachOtherPoints()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");

        MapVecFn = RT.var("clojure.core", "mapv");
        MinusFn = RT.var("clojure.core", "-");
        ApplyFn = RT.var("clojure.core", "apply");
        CountFn = RT.var("clojure.core", "count");
        PlusFn = RT.var("clojure.core", "+");
        MultiplyFn = RT.var("clojure.core", "*");
    }
    public BeatEachOtherPoints()
    {
    }

    /// <summary>
    /// beat-each-other: every player plays against every other player. The result is a vector with
    /// one entry per player, in the same order as points. Empty points give an empty vector,
    /// because (+) of nothing is 0.
    /// </summary>
    public override Object invoke(Object type, Object points)
    {
        // Applies clojure.core + to the whole sequence, so the points must be numbers.
        Object sum = ((IFn)ApplyFn.getRawRoot()).invoke((Object)PlusFn.getRawRoot(), points);
        // The count becomes the multiplier: with 3 points, each value is tripled before the total
        // is subtracted.
        int count = RT.count(points);
        return ((IFn)MapVecFn.getRawRoot()).invoke(
            (object)((IObj)new ScaledSumDelta()
            {
                Multiplier = count, sum = sum
            }).withMeta(
                (IPersistentMap)RT.mapUniqueKeys(
                    new Object[]
                    {
                        LineKey, (Object)12,
                        ColumnKey, (Object)12,
                        SourceSpanKey,
                        (APersistentMap)RT.mapUniqueKeys(new Object[]
                        {
                            StartLineKey, (Object)12,
                            StartColumnKey, (Object)12,
                            EndLineKey, (Object)13,
                            EndColumnKey, (Object)42
                        })
                    })), points);
    }

    public override bool HasArity(int i)
    {
        if (i != 2) return false;
        return true;
    }
}
namespace nornerio.eqw
{
    public static class score_expr_1
    {
        public static void Evaluate()
        {
            ((MultiFn)RT.var("nornerio.eqw.score", "win-points").getRawRoot()).addMethod(
                (object)Keyword.intern((string)null, "beat-each-other"),
                (IFn)new BeatEachOtherPoints());
        }
    }
}
/// <summary>
/// Registered under :default, so it also receives a nil type and any keyword that has no method.
/// The points object is returned as given; it is not copied into a vector.
/// </summary>
public class DefaultWinPoints : AFunction
{
    public DefaultWinPoints()
    {
    }

    /// <summary>
    /// Any type with no method of its own leaves the single points unchanged as win points.
    /// </summary>
    public override Object invoke(Object type, Object points)
    {
        return points;
    }

    public override bool HasArity(int i)
    {
        if (i != 2) return false;
        return true;
    }
}
namespace nornerio.eqw
{
    public static class score_expr_2
    {
        public static void Evaluate()
        {
            ((MultiFn)RT.var("nornerio.eqw.score", "win-points").getRawRoot()).addMethod(
                (object)Keyword.intern((string)null, "default"), (IFn)new DefaultWinPoints());
        }
    }
}
namespace nornerio.eqw
{
    public static class score_expr_3
    {
        public static void Evaluate()
        {
        }
    }
}
/// <summary>
/// nth is given nil as its not-found value, so a nil or too-short entry yields a nil key instead of
/// throwing. A nil key then dispatches to :default unless a method exists for nil.
/// </summary>
public class FirstOfPair : AFunction
{
    internal static Var NthFn;
    static FirstOfPair()
    {
        NthFn = RT.var("clojure.core", "nth");
    }
    public FirstOfPair()
    {
    }

    /// <summary>
    /// Dispatch for score-independence: the entry is a [key opts] pair and its key is the dispatch
    /// value. The element at index 1 and the game argument do not affect dispatch.
    /// </summary>
    public override Object invoke(Object pair, Object arg)
    {
        Object p = pair;
        Object first = ((IFn)NthFn.getRawRoot()).invoke(p, (object)0L, null);
        Object second = ((IFn)NthFn.getRawRoot()).invoke(p, (object)1L, null);

        return first;
    }

    public override bool HasArity(int i)
    {
        if (i != 2) return false;
        return true;
    }
}
namespace nornerio.eqw
{
    /// <summary>
    /// Defines score-independence in the same way as win-points, but keyed by FirstOfPair. Callers
    /// pass a [key opts] entry plus the game; a map entry also works, since nth reads its key and
    /// its value.
    /// </summary>
    public static class score_expr_4
    {
        public static void Evaluate()
        {
            Var declaredVar = RT.var("nornerio.eqw.score", "score-independence");
            declaredVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
            {
                Keyword.intern((string)null, "doc"),
                "计算独立计分项，比如冲关得分",
                Keyword.intern((string)null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"
            }));

            Var existingVar = declaredVar;
            bool hasRoot = existingVar.hasRoot();
            if (!hasRoot || !(existingVar.deref() is MultiFn))
            {
                Var rootVar = RT.var("nornerio.eqw.score", "score-independence");
                rootVar.bindRoot((Object)new MultiFn("score-independence",
                    (IFn)((IObj)new FirstOfPair()).withMeta(
                        (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
                        {
                            Keyword.intern((string)null, "line"), (object)28,
                            Keyword.intern((string)null, "column"), (object)4,
                            Keyword.intern((string)null, "source-span"),
                            (APersistentMap)RT.mapUniqueKeys(new Object[]
                            {
                                Keyword.intern((string)null, "start-line"), (object)28,
                                Keyword.intern((string)null, "start-column"), (object)4,
                                Keyword.intern((string)null, "end-line"), (object)29,
                                Keyword.intern((string)null, "end-column"), (object)10
                            })
                        })), Keyword.intern((string)null, "default"),
                    (IRef)RT.var("clojure.core", "global-hierarchy")));
                rootVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
                {
                    Keyword.intern((string)null, "doc"),
                    "计算独立计分项，比如冲关得分",
                    Keyword.intern((string)null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"
                }));
            }
        }
    }
}
/// <summary>
/// Per-point multiplier used by ChongGuanScorer. clojure.core * applies normal numeric promotion,
/// so a fractional factor yields non-integer points. Example: Factor 3 turns [4 -2 -2] into [12 -6
/// -6].
/// </summary>
public class ScaleByFactor : AFunction
{
    internal static Var MultiplyVar;
    /// <summary>
    /// Shared by every element of one mapv pass and never changed after construction.
    /// </summary>
    internal Object Factor;
    static ScaleByFactor()
    {
        MultiplyVar = RT.var("clojure.core", "*");
    }
    public ScaleByFactor()
    {
    }

    /// <summary>
    /// Multiplies one win-point value by Factor.
    /// </summary>
    public override Object invoke(Object point)
    {
        return ((IFn)MultiplyVar.getRawRoot()).invoke(point, this.Factor);
    }

    public override bool HasArity(int i)
    {
        if (i != 1) return false;
        return true;
    }
}
/// <summary>
/// Per-player step of the chong-guan score. ChongGuanIndependence builds one instance per call, and
/// keep-indexed reuses it for every player in that call.
/// </summary>
public class ChongGuanScorer : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PosKey;
    internal static Keyword TypeKey;
    internal static Keyword PointsKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword CountKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword ChongGuanKey;
    internal static Keyword DetailKey;

    internal static Var IsZeroFn;
    internal static Var WinPointsVar;
    internal static Var MapVecFn;
    internal static Var AssocFn;
    internal static Var SeqFn;
    internal static Var EveryFn;
    internal static Var IsSeqFn;
    internal static Var MultiplyFn;

    /// <summary>
    /// One 0 per player. assoc returns a new vector, so Zeros stays all zeros for the next player.
    /// </summary>
    internal Object Zeros;
    /// <summary>
    /// The win-points dispatch value, taken from the rule's :type.
    /// </summary>
    internal Object type;
    /// <summary>
    /// Multiplier applied to every win point; it is 1 when the rule gives no :point-factor.
    /// </summary>
    internal Object PointFactor;
    static ChongGuanScorer()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        PosKey = Keyword.intern((string)null, "pos");
        TypeKey = Keyword.intern((string)null, "type");
        PointsKey = Keyword.intern((string)null, "points");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        CountKey = Keyword.intern((string)null, "count");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        ChongGuanKey = Keyword.intern((string)null, "chong-guan");
        DetailKey = Keyword.intern((string)null, "detail");

        IsZeroFn = RT.var("clojure.core", "zero?");
        // win-points is read from its var at each call, so methods added to the multimethod after
        // this scorer is built are still used.
        WinPointsVar = RT.var("nornerio.eqw.score", "win-points");
        MapVecFn = RT.var("clojure.core", "mapv");
        AssocFn = RT.var("clojure.core", "assoc");
        SeqFn = RT.var("clojure.core", "seq");
        EveryFn = RT.var("clojure.core", "every?");
        IsSeqFn = RT.var("clojure.core", "seq?");
        MultiplyFn = RT.var("clojure.core", "*");
    }
    public ChongGuanScorer()
    {
    }

    /// <summary>
    /// Called by keep-indexed with the player's index and the player. Only this player's :count is
    /// put into the zero vector at that index, and the vector is scored through win-points with the
    /// rule's type, so the others are treated as scoring 0. Example: 3 players, type
    /// beat-each-other, count 2 at pos 0 gives [2 0 0], so win points are [4 -2 -2], and a factor
    /// of 2 gives [8 -4 -4].
    /// </summary>
    public override Object invoke(Object pos, Object player)
    {
        Object isSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(player);
        // A player given as a seq of key/value pairs is turned into a map before :count is read,
        // in the way Clojure destructures keyword arguments.
        Object playerMap = !RT.isTrue(isSeq)
            ? player
            : PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((Object)(ISeq)player));
        Object count = RT.get(playerMap, (object)CountKey);
        // Returning nil here skips the win-points call entirely for a player whose :count is
        // missing or nil.
        if (count == null) return null;
        // pos comes from keep-indexed and is always below the player count, so assoc replaces an
        // existing slot rather than growing the vector.
        Object counts = ((IFn)AssocFn.getRawRoot()).invoke(this.Zeros, pos, count);
        Object winPoints = ((IFn)WinPointsVar.getRawRoot()).invoke(this.type, counts);
        // When every win point is zero, for example when count is 0 or missing under the default
        // method, nil is returned so that keep-indexed drops this player from the result.
        Object allZero = ((IFn)EveryFn.getRawRoot()).invoke((Object)IsZeroFn.getRawRoot(), winPoints);
        // :points holds the scaled vector, one entry per player; :detail records which player and
        // which count produced it.
        return !RT.isTrue(allZero)
            ? RT.mapUniqueKeys(new object[]
            {
                TypeKey, ChongGuanKey, PointsKey,
                ((IFn)MapVecFn.getRawRoot()).invoke((object)((IObj)new ScaleByFactor()
                {
                    Factor = this.PointFactor
                }).withMeta(
                    (IPersistentMap)RT.mapUniqueKeys(new Object[]
                    {
                        LineKey, (Object)39,
                        ColumnKey, (Object)46,
                        SourceSpanKey,
                        (APersistentMap)RT.mapUniqueKeys(new object[]
                        {
                            StartLineKey, (Object)39, StartColumnKey, (Object)46, EndLineKey, (Object)39, EndColumnKey, (Object)80
                        })
                    })), winPoints), DetailKey,

                (APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    PosKey, pos, CountKey, count
                })
            })
            : null;
    }

    public override bool HasArity(int i)
    {
        if (i != 2) return false;
        return true;
    }
}
/// <summary>
/// Example: players [{:count 2} {:count 0} {}] with :type :beat-each-other and no factor. Player 0
/// gives [2 0 0], so win points are [4 -2 -2], and the factor of 1 keeps them. Player 1 gives all
/// zeros, so it is dropped. Player 2 has no count, so it is dropped as well. The result is ({:type
/// :chong-guan :points [4 -2 -2] :detail {:pos 0 :count 2}}).
/// </summary>
public class ChongGuanIndependence : AFunction
{
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword PosKey;
    internal static Keyword TypeKey;
    internal static Keyword PointsKey;
    internal static Keyword PointFactorKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword CountKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PlayersKey;
    internal static Keyword ChongGuanKey;
    internal static Keyword DetailKey;

    internal static Var NthFn;
    internal static Var IsZeroFn;
    internal static Var WinPointsVar;
    internal static Var MapVecFn;
    internal static Var AssocFn;
    internal static Var SeqFn;
    internal static Var CountFn;
    internal static Var EveryFn;
    internal static Var IsSeqFn;
    internal static Var VecFn;
    internal static Var RepeatFn;
    internal static Var KeepIndexedFn;
    internal static Var MultiplyFn;
    static ChongGuanIndependence()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        PosKey = Keyword.intern((string)null, "pos");
        TypeKey = Keyword.intern((string)null, "type");
        PointsKey = Keyword.intern((string)null, "points");
        PointFactorKey = Keyword.intern((string)null, "point-factor");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        CountKey = Keyword.intern((string)null, "count");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        PlayersKey = Keyword.intern((string)null, "players");
        ChongGuanKey = Keyword.intern((string)null, "chong-guan");
        DetailKey = Keyword.intern((string)null, "detail");

        NthFn = RT.var("clojure.core", "nth");
        IsZeroFn = RT.var("clojure.core", "zero?");
        WinPointsVar = RT.var("nornerio.eqw.score", "win-points");
        MapVecFn = RT.var("clojure.core", "mapv");
        AssocFn = RT.var("clojure.core", "assoc");
        SeqFn = RT.var("clojure.core", "seq");
        CountFn = RT.var("clojure.core", "count");
        EveryFn = RT.var("clojure.core", "every?");
        IsSeqFn = RT.var("clojure.core", "seq?");
        VecFn = RT.var("clojure.core", "vec");
        RepeatFn = RT.var("clojure.core", "repeat");
        KeepIndexedFn = RT.var("clojure.core", "keep-indexed");
        MultiplyFn = RT.var("clojure.core", "*");
    }
    public ChongGuanIndependence()
    {
    }

    /// <summary>
    /// chong-guan independence score: the entry is [key opts], where opts has :type (the win-points
    /// type) and an optional :point-factor. The result is a lazy seq of one {:type :chong-guan
    /// :points ... :detail {:pos :count}} map for each player whose win points are not all zero.
    /// </summary>
    public override Object invoke(Object entry, Object game)
    {
        Object pair = entry;
        Object key = ((IFn)NthFn.getRawRoot()).invoke(pair, (object)0L, null);
        // opts may be a map or a seq of key/value pairs; a seq is turned into a map in the same
        // way as a player in ChongGuanScorer.
        Object opts = ((IFn)NthFn.getRawRoot()).invoke(pair, (object)1L, null);
        Object optsIsSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(opts);
        Object optsMap = !RT.isTrue(optsIsSeq)
            ? opts
            : PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((Object)(ISeq)opts));
        Object type = RT.get(optsMap, (object)TypeKey);
        // point-factor defaults to 1 (a long), which leaves the points unchanged.
        Object pointFactor = RT.get(optsMap, (object)PointFactorKey, (object)(long)1);
        // The game state gets the same seq-to-map treatment before :players is read.
        Object state = game;
        Object stateIsSeq = ((IFn)IsSeqFn.getRawRoot()).invoke(state);
        Object stateMap = !RT.isTrue(stateIsSeq)
            ? state
            : PersistentHashMap.create((ISeq)((IFn)SeqFn.getRawRoot()).invoke((Object)(ISeq)state));
        // A missing :players gives nil, which counts as 0 players, so zeros is empty and
        // keep-indexed returns an empty seq.
        Object players = RT.get(stateMap, (object)PlayersKey);
        // One zero for each player, so the vector built for each player has the same length as the
        // players collection.
        Object zeros = ((IFn)VecFn.getRawRoot()).invoke(
            ((IFn)RepeatFn.getRawRoot()).invoke((object)RT.count(players), (object)(long)0));
        // keep-indexed is lazy, so win-points runs only as the caller walks the result, and any
        // exception from a player's scoring surfaces at that point rather than here.
        return ((IFn)KeepIndexedFn.getRawRoot()).invoke((object)((IObj)new ChongGuanScorer()
        {
            Zeros = zeros, type = type, PointFactor = pointFactor
        }).withMeta((IPersistentMap)RT.mapUniqueKeys(
            new Object[]
            {
                LineKey, (Object)35,
                ColumnKey, (Object)7,
                SourceSpanKey,
                (APersistentMap)RT.mapUniqueKeys(new Object[]
                {
                    StartLineKey, (Object)35,
                    StartColumnKey, (Object)7,
                    EndLineKey, (Object)40,
                    EndColumnKey, (Object)48
                })
            })), players);
    }

    public override bool HasArity(int i)
    {
        if (i != 2) return false;
        return true;
    }
}
namespace nornerio.eqw
{
    public static class score_expr_5
    {
        public static void Evaluate()
        {
            ((MultiFn)RT.var("nornerio.eqw.score", "score-independence").getRawRoot()).addMethod(
                (object)Keyword.intern((string)null, "chong-guan"), (IFn)new ChongGuanIndependence());
        }
    }
}
namespace nornerio.eqw
{
    public static class score_expr_6
    {
        public static void Evaluate()
        {
        }
    }
}
/// <summary>
/// Looks :type up in the rule through keyword invoke. A rule that is not a map, or that lacks
/// :type, yields nil, which goes to :default when no method exists for nil.
/// </summary>
public class FinalRuleTypeSelector : AFunction
{
    internal static Keyword TypeKey;
    static FinalRuleTypeSelector()
    {
        TypeKey = Keyword.intern((string)null, "type");
    }
    public FinalRuleTypeSelector()
    {
    }

    /// <summary>
    /// Dispatch for final-rule-points: the :type of the rule map. The state and extra arguments do
    /// not affect dispatch.
    /// </summary>
    public override Object invoke(Object rule, Object state, Object extra)
    {
        return ((IFn)TypeKey).invoke(rule);
    }

    public override bool HasArity(int i)
    {
        // Three arguments only: rule, state and the third argument, as every final-rule-points
        // method receives them.
        if (i != 3) return false;
        return true;
    }
}
namespace nornerio.eqw
{
    /// <summary>
    /// Defines final-rule-points with dispatch on the rule's :type. Each method receives the rule,
    /// the state and a third argument.
    /// </summary>
    public static class score_expr_7
    {
        public static void Evaluate()
        {
            Var declaredVar = RT.var("nornerio.eqw.score", "final-rule-points");
            declaredVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
            {
                Keyword.intern((string)null, "doc"),
                "Calculate all player final points. The rule contain :type and :opts fields.",
                Keyword.intern((string)null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"
            }));

            Var existingVar = declaredVar;
            bool hasRoot = existingVar.hasRoot();
            if (!hasRoot || !(existingVar.deref() is MultiFn))
            {
                Var rootVar = RT.var("nornerio.eqw.score", "final-rule-points");
                rootVar.bindRoot((Object)new MultiFn("final-rule-points",
                    (IFn)((IObj)new FinalRuleTypeSelector()).withMeta(
                        (IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
                        {
                            Keyword.intern((string)null, "line"), (object)63,
                            Keyword.intern((string)null, "column"), (object)4,
                            Keyword.intern((string)null, "source-span"),
                            (APersistentMap)RT.mapUniqueKeys(new Object[]
                            {
                                Keyword.intern((string)null, "start-line"), (object)63,
                                Keyword.intern((string)null, "start-column"), (object)4,
                                Keyword.intern((string)null, "end-line"), (object)64,
                                Keyword.intern((string)null, "end-column"), (object)18
                            })
                        })), Keyword.intern((string)null, "default"),
                    (IRef)RT.var("clojure.core", "global-hierarchy")));
                rootVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new Object[]
                {
                    Keyword.intern((string)null, "doc"),
                    "Calculate all player final points. The rule contain :type and :opts fields.",
                    Keyword.intern((string)null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/score.cljc"
                }));
            }
        }
    }
}
/// <summary>
/// The final-rule-points method for :rounds-total. It needs nothing from the rule, because the
/// total is already stored in the state.
/// </summary>
public class RoundsTotalPoints : AFunction
{
    internal static Keyword TotalKey;
    internal static Keyword RoundsKey;

    internal static Var GetInFn;
    static RoundsTotalPoints()
    {
        TotalKey = Keyword.intern((string)null, "total");
        RoundsKey = Keyword.intern((string)null, "rounds");

        GetInFn = RT.var("clojure.core", "get-in");
    }
    public RoundsTotalPoints()
    {
    }

    /// <summary>
    /// rounds-total: a player's final points are read from state at [:rounds :total]. The result is
    /// nil when that path is missing. The rule and extra arguments are not used.
    /// </summary>
    public override Object invoke(Object rule, Object state, Object extra)
    {
        // Example: state {:rounds {:total 42}} gives 42; state {:rounds {}} or a nil state gives
        // nil.
        return ((IFn)GetInFn.getRawRoot()).invoke(state, (object)(APersistentVector)RT.vector(new Object[]
        {
            RoundsKey, TotalKey
        }));
    }

    public override bool HasArity(int i)
    {
        if (i != 3) return false;
        return true;
    }
}
namespace nornerio.eqw
{
    public static class score_expr_8
    {
        public static void Evaluate()
        {
            ((MultiFn)RT.var("nornerio.eqw.score", "final-rule-points").getRawRoot()).addMethod(
                (object)Keyword.intern((string)null, "rounds-total"),
                (IFn)new RoundsTotalPoints());
        }
    }
}
namespace nornerio.eqw
{
    public static class score_expr_9
    {
        public static void Evaluate()
        {
        }
    }
}
/// <summary>
/// Example: called with [:chong-guan {:type :beat-each-other}] and any second argument, it returns
/// :chong-guan. With nil or an empty vector it returns nil, because nth is given nil as its
/// not-found value.
/// </summary>
public class FirstElement : AFunction
{
    internal static Var NthFn;
    static FirstElement()
    {
        NthFn = RT.var("clojure.core", "nth");
    }
    public FirstElement()
    {
    }

    /// <summary>
    /// Returns the first element of the pair. The element at index 1 is read but never used in the
    /// result.
    /// </summary>
    public override Object invoke(Object pair, Object arg)
    {
        Object p = pair;
        Object first = ((IFn)NthFn.getRawRoot()).invoke(p, (object)0L, null);
        Object second = ((IFn)NthFn.getRawRoot()).invoke(p, (object)1L, null);

        return first;
    }

    /// <summary>
    /// Two-argument only, matching the shape of the score-independence dispatch call.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 2) return false;
        return true;
    }
}
