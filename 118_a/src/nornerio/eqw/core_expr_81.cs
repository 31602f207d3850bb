/*
 * Builds the follow tree for one tractor against a target tractor type whose second element is the
 * wanted level. OneTractorTreeFn compares the tractor's level, its pair count, with that target.
 * An equal level plays the tractor as is, a shorter one adds pairs chosen by select-pairs, and a
 * longer one is split by find-cards into tractors one level shorter. Splits that reach the target
 * become an intersection tree, while longer splits recurse through wide-tractor-tree via
 * WideTractorCallFn.
 */
using clojure.lang;

public class WideTractorCallFn : AFunction
{
    static WideTractorCallFn()
    {
        WideTractorVar = RT.var("nornerio.eqw.core", "wide-tractor-tree");
    }

    internal static Var WideTractorVar;
    /// <summary>
    /// Captured leading arguments for wide-tractor-tree; OneTractorTreeFn stores f-card-rank in
    /// Cards and the whole tractor type in Tractor.
    /// </summary>
    internal object state;
    internal object Cards;
    internal object Tractor;

    public override object invoke(object e)
    {
        // deref reads wide-tractor-tree at call time, so a thread binding or a later root binding
        // is used.
        return ((IFn)WideTractorVar.deref()).invoke(state, Cards, Tractor, e);
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

public class OneTractorTreeFn : AFunction
{
    static OneTractorTreeFn()
    {
        ChildrenKeyword = global::clojure.lang.Keyword.intern((string)null, "children");
        ElseKeyword = global::clojure.lang.Keyword.intern((string)null, "else");
        CardsKeyword = global::clojure.lang.Keyword.intern((string)null, "cards");
        TractorKeyword = global::clojure.lang.Keyword.intern((string)null, "tractor");
        NthVar = RT.var("clojure.core", "nth");
        SelectPairsVar = RT.var("nornerio.eqw.core", "select-pairs");
        SetVar = RT.var("clojure.core", "set");
        WideTractorVar = RT.var("nornerio.eqw.core", "wide-tractor-tree");
        MinusVar = RT.var("clojure.core", "-");
        TractorLevelVar = RT.var("nornerio.eqw.core", "tractor-level");
        IntersectionTreeVar = RT.var("nornerio.eqw.core", "intersection-tree");
        MapVar = RT.var("clojure.core", "map");
        FindCardsVar = RT.var("nornerio.eqw.core", "find-cards");
        EqualVar = RT.var("clojure.core", "=");
        DecVar = RT.var("clojure.core", "dec");
        LessThanVar = RT.var("clojure.core", "<");
    }

    internal static Keyword ChildrenKeyword;
    internal static Keyword ElseKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword TractorKeyword;
    internal static Var NthVar;
    internal static Var SelectPairsVar;
    internal static Var SetVar;
    internal static Var WideTractorVar;
    internal static Var MinusVar;
    internal static Var TractorLevelVar;
    internal static Var IntersectionTreeVar;
    internal static Var MapVar;
    internal static Var FindCardsVar;
    internal static Var EqualVar;
    internal static Var DecVar;
    internal static Var LessThanVar;

    /// <summary>
    /// Takes exactly six arguments; state is used only when forwarding to wide-tractor-tree.
    /// </summary>
    public override object invoke(object state, object fCardRank, object tractor, object tractorType, object pairs, object singles)
    {
        // nth with a default returns null instead of throwing when tractorType has fewer than two
        // elements.
        object level = ((IFn)NthVar.getRawRoot()).invoke(tractorType, 1L, null);
        object tractorLevel = ((IFn)TractorLevelVar.getRawRoot()).invoke(tractor);
        object sameLevel = ((IFn)EqualVar.getRawRoot()).invoke(tractorLevel, level);
        object result;
        // Clojure truthiness: only null and false count as false, so a non-boolean result is true
        // whenever it is not null.
        if (!(sameLevel is bool ? (bool)sameLevel : sameLevel != null))
        {
            // Target 4 with a four-card tractor (level 2) takes the shorter branch and gives
            // {:cards tractor :children [(select-pairs pairs 2 singles)]}.
            object shorter = ((IFn)LessThanVar.getRawRoot()).invoke(tractorLevel, level);
            if (!(shorter is bool ? (bool)shorter : shorter != null))
            {
                // Longer tractor: eight cards (level 4) against target 2 asks find-cards for
                // [:tractor 3] candidates taken from the tractor.
                object shorterLevel = ((IFn)DecVar.getRawRoot()).invoke(tractorLevel);
                object cs = ((IFn)FindCardsVar.getRawRoot()).invoke(fCardRank, tractor, (APersistentVector)clojure.lang.RT.vector(new object[] {TractorKeyword, shorterLevel}));
                object reachesTarget = ((IFn)EqualVar.getRawRoot()).invoke(shorterLevel, level);
                // Here 3 differs from target 2, so each candidate recurses through
                // wide-tractor-tree; with target 3, the candidates are turned into sets and passed
                // to intersection-tree instead.
                if (!(reachesTarget is bool ? (bool)reachesTarget : reachesTarget != null))
                {
                    IFn map = (IFn)MapVar.getRawRoot();
                    WideTractorCallFn wideTractorCall = new WideTractorCallFn();
                    wideTractorCall.state = state;
                    wideTractorCall.Cards = fCardRank;
                    wideTractorCall.Tractor = tractorType;
                    // The node carries only :children, with one lazily built entry per find-cards
                    // candidate.
                    result = (APersistentMap)clojure.lang.RT.mapUniqueKeys(ChildrenKeyword, map.invoke(wideTractorCall, cs));
                }
                else
                    result = ((IFn)IntersectionTreeVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(SetVar.getRawRoot(), cs));
            }
            else
                result = (APersistentMap)clojure.lang.RT.mapUniqueKeys(CardsKeyword, tractor, ChildrenKeyword, (APersistentVector)clojure.lang.RT.vector(new object[] {((IFn)SelectPairsVar.getRawRoot()).invoke(pairs, ((IFn)MinusVar.getRawRoot()).invoke(level, tractorLevel), singles)}));
        }
        else
            result = (APersistentMap)clojure.lang.RT.mapUniqueKeys(CardsKeyword, tractor);
        // May be null when intersection-tree finds no card shared by all candidates.
        return result;
    }

    public override bool HasArity(int n)
    {
        if (n != 6)
            return false;
        return true;
    }
}
namespace nornerio.eqw
{
    public static class core_expr_81
    {
        public static void DeclareOneTractorTreeMeta()
        {
            clojure.lang.Var oneTractorTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "one-tractor-tree");
            // Binding the root makes the function reachable through one-tractor-tree; its arglists
            // metadata shows tractor-type destructured as [_ level].
            oneTractorTreeVar.bindRoot((object)new OneTractorTreeFn());
            oneTractorTreeVar.setMeta(((clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)new object[] {(global::clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "f-card-rank"), clojure.lang.Symbol.intern((string)null, "tractor"), (global::clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "_"), clojure.lang.Symbol.intern((string)null, "level"), global::clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "tractor-type")}), clojure.lang.Symbol.intern((string)null, "pairs"), clojure.lang.Symbol.intern((string)null, "singles")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "基于单拖拉机 `tractor` 生成跟牌树，根据拖拉机的长度不同分三种情况\n   * 等于目标，全出\n   * 小于目标，依次从对子 `pairs`、单牌 `singles` 中凑张\n   * 大于目标，则将其拆成短一级的拖拉机递归处理", global::clojure.lang.Keyword.intern((string)null, "source-span"), ((global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "start-line"), (object)1085, global::clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, global::clojure.lang.Keyword.intern((string)null, "end-line"), (object)1103, global::clojure.lang.Keyword.intern((string)null, "end-column"), (object)100)), global::clojure.lang.Keyword.intern((string)null, "column"), (object)2, global::clojure.lang.Keyword.intern((string)null, "line"), (object)1085, global::clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
        }
    }
}
