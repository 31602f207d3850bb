/*
 * Flattens a nested tree of card maps into a vector of candidate plays, and binds that function to
 * a var. Each node carries :cards and :children: invoke walks the children by mapcat-ing itself,
 * and a node with no children contributes a map of just its :cards and :possible entries. Results
 * collect in one transient vector made per call and shared with a helper closure, so persistent!
 * may run only after every append.
 */
using System.Collections;

public class TreeToPossibleCards : clojure.lang.AFunction {
    /// <summary>
    /// Interned once in the static constructor and reused on every call for map lookups and
    /// metadata.
    /// </summary>
    internal static clojure.lang.Keyword ChildrenKey;
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword PossibleKey;
    /// <summary>
    /// Vars are resolved by namespace and name when the type loads, but getRawRoot is read afresh
    /// on each call, so rebinding a var's root changes later calls without reloading this class.
    /// </summary>
    internal static clojure.lang.Var IntoVar;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var SelectKeysVar;
    internal static clojure.lang.Var ConjVar;
    internal static clojure.lang.Var MapvVar;
    internal static clojure.lang.Var PersistentVar;
    internal static clojure.lang.Var AssocVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var IsEmptyVar;
    internal static clojure.lang.Var MapcatVar;
    internal static clojure.lang.Var TransientVar;

    static TreeToPossibleCards() {
        ChildrenKey = clojure.lang.Keyword.intern((string)null, "children");
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        PossibleKey = clojure.lang.Keyword.intern((string)null, "possible");
        IntoVar = clojure.lang.RT.var("clojure.core", "into");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        SelectKeysVar = clojure.lang.RT.var("clojure.core", "select-keys");
        ConjVar = clojure.lang.RT.var("clojure.core", "conj!");
        MapvVar = clojure.lang.RT.var("clojure.core", "mapv");
        PersistentVar = clojure.lang.RT.var("clojure.core", "persistent!");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        IsEmptyVar = clojure.lang.RT.var("clojure.core", "empty?");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
        TransientVar = clojure.lang.RT.var("clojure.core", "transient");
    }

    public TreeToPossibleCards() {
    }

    /// <summary>
    /// Returns a vector of maps; a tree passed as a seq of alternating keys and values is first
    /// turned into a hash map, so keyword-argument style input works too.
    /// </summary>
    public override object invoke(object tree) {
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(tree);
        object treeMap = clojure.lang.RT.booleanCast(isSeq)
            ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(tree))
            : tree;
        object cards = clojure.lang.RT.get(treeMap, CardsKey);
        object children = clojure.lang.RT.get(treeMap, ChildrenKey);
        // One transient vector per call gathers results from both branches and is frozen once at
        // the end.
        object possibles = ((clojure.lang.IFn)TransientVar.getRawRoot()).invoke(clojure.lang.PersistentVector.EMPTY);
        object baseCards = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(cards);
        object noChildren = ((clojure.lang.IFn)IsEmptyVar.getRawRoot()).invoke(children);
        // empty? is true for nil as well as for an empty collection, so a node lacking :children
        // is treated as a leaf.
        if (!clojure.lang.RT.booleanCast(noChildren)) {
            // The helper gets the shared transient and the node's cards as a set before it runs;
            // whatever reaches the result in this branch comes through its side effects, because
            // the vector mapv returns is dropped.
            CollectPossibleFn collect = new CollectPossibleFn();
            collect.possibles = possibles;
            collect.BaseCards = baseCards;
            clojure.lang.IPersistentMap meta = clojure.lang.RT.mapUniqueKeys(
                LineKey, 1656,
                ColumnKey, 14,
                SourceSpanKey, clojure.lang.RT.mapUniqueKeys(StartLineKey, 1656, StartColumnKey, 14, EndLineKey, 1657, EndColumnKey, 76));
            // Recursion happens here: mapcat calls this same instance on each child and
            // concatenates the vectors they return, so leaves at any depth end up in one flat
            // sequence; mapv is eager, so the helper runs on every one of them before persistent!
            // below.
            object leaves = ((clojure.lang.IFn)MapcatVar.getRawRoot()).invoke(this, children);
            ((clojure.lang.IFn)MapvVar.getRawRoot()).invoke(((clojure.lang.IObj)collect).withMeta(meta), leaves);
        } else {
            // A leaf yields only its :cards and :possible entries; select-keys omits an absent
            // key, so a leaf without :possible gives a map with :cards alone.
            object selected = ((clojure.lang.IFn)SelectKeysVar.getRawRoot()).invoke(treeMap, clojure.lang.RT.vector(CardsKey, PossibleKey));
            ((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(possibles, selected);
        }
        // After persistent! the transient may not be appended to, so this must remain the last use
        // of possibles.
        return ((clojure.lang.IFn)PersistentVar.getRawRoot()).invoke(possibles);
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}

namespace nornerio.eqw {
    /// <summary>
    /// Loading this binds tree-&gt;possible-cards in nornerio.eqw.core, so other functions reach it
    /// through that var.
    /// </summary>
    public static class core_expr_101 {
        public static void eval() {
            clojure.lang.Var var = clojure.lang.RT.var("nornerio.eqw.core", "tree->possible-cards");
            var.bindRoot((object)new TreeToPossibleCards());
            // The metadata records one arglist, which destructures :cards and :children from a map
            // bound as tree, along with the doc text and the source position.
            var.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "cards"), clojure.lang.Symbol.intern((string)null, "children")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "tree")})})}), clojure.lang.Keyword.intern((string)null, "doc"), "将跟牌树转换为可能的出牌组合", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), (object)1649, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)1659, clojure.lang.Keyword.intern((string)null, "end-column"), (object)30}), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)1649, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
        }
    }
}
