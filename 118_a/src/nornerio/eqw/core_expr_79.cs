/*
 * Builds a tree node from two or more candidate card sets. The cards shared by all candidates go
 * under :cards, and each candidate's leftover cards become a child {:cards ...} under :children.
 * IntersectionTreeFn computes the shared set, then maps a RemainingCardsFn that captures that set
 * over the candidates. DeclareIntersectionTreeMeta binds the function as the private var
 * intersection-tree. An empty intersection yields nil instead of a node.
 */
using clojure.lang;

public class RemainingCardsFn : AFunction
{
    static RemainingCardsFn()
    {
        CardsKeyword = global::clojure.lang.Keyword.intern((string)null, "cards");
        SetVar = RT.var("clojure.core", "set");
        RemoveVar = RT.var("clojure.core", "remove");
    }

    internal static Keyword CardsKeyword;
    internal static Var SetVar;
    internal static Var RemoveVar;
    /// <summary>
    /// Set of cards that every candidate shares; when called as a function, a set returns the
    /// element if present, which remove treats as true.
    /// </summary>
    internal object must;

    public override object invoke(object cs)
    {
        return invokeTyped(cs);
    }

    public global::clojure.lang.APersistentMap invokeTyped(object cs)
    {
        // Example: must #{a b} and cs #{a b c} give {:cards #{c}}; a candidate equal to must gives
        // {:cards #{}}.
        return (global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(CardsKeyword, ((IFn)SetVar.getRawRoot()).invoke(((IFn)RemoveVar.getRawRoot()).invoke(must, cs)));
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}

public class IntersectionTreeFn : AFunction
{
    static IntersectionTreeFn()
    {
        ChildrenKeyword = global::clojure.lang.Keyword.intern((string)null, "children");
        StartLineKeyword = global::clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKeyword = global::clojure.lang.Keyword.intern((string)null, "source-span");
        EndColumnKeyword = global::clojure.lang.Keyword.intern((string)null, "end-column");
        ColumnKeyword = global::clojure.lang.Keyword.intern((string)null, "column");
        LineKeyword = global::clojure.lang.Keyword.intern((string)null, "line");
        CardsKeyword = global::clojure.lang.Keyword.intern((string)null, "cards");
        EndLineKeyword = global::clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKeyword = global::clojure.lang.Keyword.intern((string)null, "start-column");
        SetVar = RT.var("clojure.core", "set");
        IntersectionVar = RT.var("clojure.set", "intersection");
        ApplyVar = RT.var("clojure.core", "apply");
        RemoveVar = RT.var("clojure.core", "remove");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
    }

    internal static Keyword ChildrenKeyword;
    internal static Keyword StartLineKeyword;
    internal static Keyword SourceSpanKeyword;
    internal static Keyword EndColumnKeyword;
    internal static Keyword ColumnKeyword;
    internal static Keyword LineKeyword;
    internal static Keyword CardsKeyword;
    internal static Keyword EndLineKeyword;
    internal static Keyword StartColumnKeyword;
    internal static Var SetVar;
    internal static Var IntersectionVar;
    internal static Var ApplyVar;
    internal static Var RemoveVar;
    internal static Var SeqVar;
    internal static Var MapVar;

    public override object invoke(object candSets)
    {
        // apply spreads the candidates into clojure.set/intersection: #{a b c} and #{a b d} give
        // #{a b}.
        object shared = ((IFn)ApplyVar.getRawRoot()).invoke(IntersectionVar.getRawRoot(), candSets);
        object result;
        // seq returns nil for an empty or nil set, so candidates with nothing in common produce
        // nil, and callers must accept a missing node.
        if ((object)(ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke(shared) == null)
            result = null;
        else
        {
            // Four slots hold two key/value pairs for mapUniqueKeys, which relies on the keys
            // :cards and :children being distinct.
            object[] entries = new object[4];
            entries[0] = CardsKeyword;
            entries[1] = shared;
            entries[2] = ChildrenKeyword;
            IFn map = (IFn)MapVar.getRawRoot();
            RemainingCardsFn remaining = new RemainingCardsFn();
            remaining.must = shared;
            // map is lazy, so children are built only when read, and the metadata attached to the
            // closure records only a source position. For the sets above, children are ({:cards
            // #{c}} {:cards #{d}}).
            entries[3] = map.invoke(((IObj)(object)remaining).withMeta(
                                        (IPersistentMap)(APersistentMap)clojure.lang.RT.mapUniqueKeys(LineKeyword, 1070, ColumnKeyword, 24, SourceSpanKeyword, (APersistentMap)clojure.lang.RT.mapUniqueKeys(StartLineKeyword, 1070, StartColumnKeyword, 24, EndLineKeyword, 1070, EndColumnKeyword, 64))), candSets);
            result = (APersistentMap)clojure.lang.RT.mapUniqueKeys(entries);
        }
        return result;
    }

    public override bool HasArity(int n)
    {
        if (n != 1)
            return false;
        return true;
    }
}
namespace nornerio.eqw
{
    public static class core_expr_79
    {
        public static void DeclareIntersectionTreeMeta()
        {
            clojure.lang.Var intersectionTreeVar = clojure.lang.RT.var("nornerio.eqw.core", "intersection-tree");
            // Binding the root replaces any previous function; the metadata marks the var as
            // private.
            intersectionTreeVar.bindRoot((object)new IntersectionTreeFn());
            intersectionTreeVar.setMeta(((clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "private"), Magic.Constants.True, global::clojure.lang.Keyword.intern((string)null, "arglists"), global::clojure.lang.PersistentList.create((System.Collections.IList)new object[] {(global::clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "cand-sets")})}), global::clojure.lang.Keyword.intern((string)null, "doc"), "构造「共享必出 + 各自差集 children」的跟牌树节点。\n   `cand-sets` 必须 ≥ 2 个等长候选；交集为空时返回 nil。", global::clojure.lang.Keyword.intern((string)null, "source-span"), ((global::clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern((string)null, "start-line"), (object)1063, global::clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, global::clojure.lang.Keyword.intern((string)null, "end-line"), (object)1070, global::clojure.lang.Keyword.intern((string)null, "end-column"), (object)79)), global::clojure.lang.Keyword.intern((string)null, "column"), (object)2, global::clojure.lang.Keyword.intern((string)null, "line"), (object)1063, global::clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc")));
        }
    }
}
