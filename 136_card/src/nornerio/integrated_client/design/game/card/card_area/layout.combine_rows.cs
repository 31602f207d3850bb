/*
 * Arranges card groups (maps holding a :cards collection) into rows for a card area, using Clojure
 * functions built as AFunction subclasses and bound to vars in the layout namespace by the
 * Register methods. combine-rows folds groups in their given order into the last row. It opens a
 * new row when the next group would push a non-empty row past max-num, so groups are never split.
 * combine-rows-for-min-row first fixes a row count from the total number of cards and sorts groups
 * with GroupSortKey. It then places each group into the row holding the fewest cards, splitting a
 * group across rows when it overflows. That path reads row-card-count through its var at call
 * time, so that var must be bound before it runs; CenterOffset, RowGroupNumberAssigner and
 * EntityLookup are small per-item helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using clojure.lang;

/// <summary>
/// Reducing step for combine-rows. rows is a vector of row vectors, and each row is a vector of
/// group maps. The step returns the updated rows vector and never changes the input.
/// </summary>
public sealed class CardRowAppender : AFunction
{

    /// <summary>
    /// Resolves keywords and clojure.core vars once per type. Each call then reads the var's
    /// current root through getRawRoot instead of caching the function.
    /// </summary>
    static CardRowAppender()
    {
        CardsKeyword = ((Keyword)(RT.keyword(null, "cards")));
        PopVar = ((Var)(RT.var("clojure.core", "pop")));
        GreaterVar = ((Var)(RT.var("clojure.core", ">")));
        SeqVar = ((Var)(RT.var("clojure.core", "seq")));
        PeekVar = ((Var)(RT.var("clojure.core", "peek")));
        CountVar = ((Var)(RT.var("clojure.core", "count")));
        PlusVar = ((Var)(RT.var("clojure.core", "+")));
        SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
        ConjVar = ((Var)(RT.var("clojure.core", "conj")));
        MapcatVar = ((Var)(RT.var("clojure.core", "mapcat")));
    }

    public CardRowAppender()
    {
    }

    public override Object invoke(Object rows, Object group)
    {
        Object c = group;
        // A group given as a seq of alternating keys and values is turned into a hash map, as map
        // destructuring does. A map passes through unchanged, and this normalized groupMap is what
        // gets stored in the row.
        Object isSeq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(c);
        Object groupMap = ((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)c)) : c;
        Object cards = (object)RT.get(groupMap, (object)CardsKeyword);
        // peek on a vector yields its last element, the row that is still open. RowCombiner seeds
        // rows with one empty row, so this row exists on the first step.
        Object lastRow = ((IFn)(PeekVar.getRawRoot())).invoke(rows);
        // Counts the cards already in the open row by concatenating every group's :cards. An empty
        // row gives 0.
        int rowCount = RT.count(((IFn)(MapcatVar.getRawRoot())).invoke(CardsKeyword, lastRow));
        // Overflow is tested only when the open row already has cards. A group larger than MaxNum
        // therefore fills an empty row by itself instead of opening yet another row.
        bool hasCards = Numbers.isPos((long)rowCount);
        // Strictly greater, so reaching exactly MaxNum still fits. Example with MaxNum 10 and 7
        // cards in the open row: a group of 4 gives 11 > 10 and starts a new row, while a group of
        // 3 gives 10 and joins the row.
        Object overflows = hasCards ? ((IFn)(GreaterVar.getRawRoot())).invoke((object)checked(rowCount + RT.count(cards)), MaxNum) : (object)false;
        if ((overflows is bool) ? (bool)overflows : overflows != null)
            return ((IFn)(ConjVar.getRawRoot())).invoke(rows, (APersistentVector)(RT.vector(new object[] { groupMap })));
        // pop then conj replaces the open row with a copy that has the group appended, so the
        // number of rows stays the same.
        return ((IFn)(ConjVar.getRawRoot())).invoke(((IFn)(PopVar.getRawRoot())).invoke(rows), ((IFn)(ConjVar.getRawRoot())).invoke(lastRow, groupMap));
    }

    /// <summary>
    /// Only the two-argument reducing form (rows, group) is supported.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n == 2)
            return true;
        return false;
    }

    internal readonly static Keyword CardsKeyword;

    internal readonly static Var PopVar;

    internal readonly static Var GreaterVar;

    internal readonly static Var SeqVar;

    internal readonly static Var PeekVar;

    internal readonly static Var CountVar;

    internal readonly static Var PlusVar;

    internal readonly static Var SeqPredicateVar;

    internal readonly static Var ConjVar;

    internal readonly static Var MapcatVar;

    /// <summary>
    /// Row capacity in cards, compared with clojure.core/&gt;. RowCombiner sets it on a fresh
    /// instance before reducing.
    /// </summary>
    internal object MaxNum;
}

/// <summary>
/// Function bound to the combine-rows var. It takes card groups and max-num and returns rows built
/// by CardRowAppender.
/// </summary>
public sealed class RowCombiner : AFunction
{

    static RowCombiner()
    {
        StartLineKeyword = ((Keyword)(RT.keyword(null, "start-line")));
        SourceSpanKeyword = ((Keyword)(RT.keyword(null, "source-span")));
        EndColumnKeyword = ((Keyword)(RT.keyword(null, "end-column")));
        ColumnKeyword = ((Keyword)(RT.keyword(null, "column")));
        LineKeyword = ((Keyword)(RT.keyword(null, "line")));
        CardsKeyword = ((Keyword)(RT.keyword(null, "cards")));
        EndLineKeyword = ((Keyword)(RT.keyword(null, "end-line")));
        StartColumnKeyword = ((Keyword)(RT.keyword(null, "start-column")));
        PopVar = ((Var)(RT.var("clojure.core", "pop")));
        ReduceVar = ((Var)(RT.var("clojure.core", "reduce")));
        GreaterVar = ((Var)(RT.var("clojure.core", ">")));
        SeqVar = ((Var)(RT.var("clojure.core", "seq")));
        PeekVar = ((Var)(RT.var("clojure.core", "peek")));
        CountVar = ((Var)(RT.var("clojure.core", "count")));
        PlusVar = ((Var)(RT.var("clojure.core", "+")));
        SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
        ConjVar = ((Var)(RT.var("clojure.core", "conj")));
        MapcatVar = ((Var)(RT.var("clojure.core", "mapcat")));
    }

    public RowCombiner()
    {
    }

    /// <summary>
    /// Groups keep their input order. The seed [[]] gives the appender an open row to peek and pop
    /// from the start, and empty cardGroups return [[]].
    /// </summary>
    public override Object invoke(Object cardGroups, Object maxNum)
    {
        IFn reduce = (IFn)(ReduceVar.getRawRoot());
        // A new appender is made on every call and carries this call's maxNum, so calls with
        // different limits share no state.
        CardRowAppender appender = new CardRowAppender();
        appender.MaxNum = maxNum;
        // withMeta attaches source-position metadata to the step function. reduce then folds every
        // group into the seeded rows vector.
        return reduce.invoke(((IObj)appender).withMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {LineKeyword, 170, ColumnKeyword, 5, SourceSpanKeyword, RT.mapUniqueKeys(new object[] {StartLineKeyword, 170, StartColumnKeyword, 5, EndLineKeyword, 176, EndColumnKeyword, 51})}))), (APersistentVector)(RT.vector(new object[] { PersistentVector.EMPTY })), cardGroups);
    }

    public override bool HasArity(int n)
    {
        if (n == 2)
            return true;
        return false;
    }

    internal readonly static Keyword StartLineKeyword;

    internal readonly static Keyword SourceSpanKeyword;

    internal readonly static Keyword EndColumnKeyword;

    internal readonly static Keyword ColumnKeyword;

    internal readonly static Keyword LineKeyword;

    internal readonly static Keyword CardsKeyword;

    internal readonly static Keyword EndLineKeyword;

    internal readonly static Keyword StartColumnKeyword;

    internal readonly static Var PopVar;

    internal readonly static Var ReduceVar;

    internal readonly static Var GreaterVar;

    internal readonly static Var SeqVar;

    internal readonly static Var PeekVar;

    internal readonly static Var CountVar;

    internal readonly static Var PlusVar;

    internal readonly static Var SeqPredicateVar;

    internal readonly static Var ConjVar;

    internal readonly static Var MapcatVar;
}

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// Holds the registration of combine-rows.
    /// </summary>
    public static class layout_expr_15
    {
        /// <summary>
        /// Binds the var's root to a new RowCombiner and replaces the var's metadata with its
        /// arglists, doc string and source position. Calling it again rebinds the var to a fresh
        /// instance.
        /// </summary>
        public static void Register()
        {
            Var __v = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "combine-rows");
            __v.bindRoot(new RowCombiner());
            __v.setMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "arglists"), PersistentList.create((IList)(new object[] {(APersistentVector)(RT.vector(new object[] {Symbol.intern(null, "card-groups"), Symbol.intern(null, "max-num")}))})), Keyword.intern(null, "doc"), "将多个组顺序合并到行中。组不拆散，超过max-num时换行。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 166, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 178, Keyword.intern(null, "end-column"), 17}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 166, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"})));
        }

    }
}

/// <summary>
/// Counts the cards in a row by summing the size of each group's :cards. Example: groups with 3 and
/// 4 cards give 7, and an empty row gives 0 from the initial value.
/// </summary>
public sealed class RowCardCounter : AFunction
{

    static RowCardCounter()
    {
        CardsKeyword = ((Keyword)(RT.keyword(null, "cards")));
        ReduceVar = ((Var)(RT.var("clojure.core", "reduce")));
        CompVar = ((Var)(RT.var("clojure.core", "comp")));
        MapVar = ((Var)(RT.var("clojure.core", "map")));
        CountVar = ((Var)(RT.var("clojure.core", "count")));
        PlusVar = ((Var)(RT.var("clojure.core", "+")));
    }

    public RowCardCounter()
    {
    }

    public override Object invoke(Object row)
    {
        // comp applies :cards first and then count. An absent :cards counts as 0 because count of
        // nil is 0.
        return ((IFn)(ReduceVar.getRawRoot())).invoke(PlusVar.getRawRoot(), (long)0, ((IFn)(MapVar.getRawRoot())).invoke(((IFn)(CompVar.getRawRoot())).invoke(CountVar.getRawRoot(), CardsKeyword), row));
    }

    public override bool HasArity(int n)
    {
        if (n == 1)
            return true;
        return false;
    }

    internal readonly static Keyword CardsKeyword;

    internal readonly static Var ReduceVar;

    internal readonly static Var CompVar;

    internal readonly static Var MapVar;

    internal readonly static Var CountVar;

    internal readonly static Var PlusVar;
}

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// Holds the registration of row-card-count, which IndexedRowCount and SplitOverflowingGroups
    /// call through the var.
    /// </summary>
    public static class layout_expr_16
    {
        public static void Register()
        {
            // The var is marked :private in its metadata. Binding it here is what lets the
            // minimum-row path resolve it at call time.
            Var __v = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "row-card-count");
            __v.bindRoot(new RowCardCounter());
            __v.setMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)(new object[] {(APersistentVector)(RT.vector(new object[] {Symbol.intern(null, "row")}))})), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 180, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 180, Keyword.intern(null, "end-column"), 72}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 180, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"})));
        }

    }
}

/// <summary>
/// Sort key that combine-rows-for-min-row uses to order groups before placing them.
/// </summary>
public sealed class GroupSortKey : AFunction
{

    static GroupSortKey()
    {
        GroupRankKeyword = ((Keyword)(RT.keyword(null, "group-rank")));
        CardsKeyword = ((Keyword)(RT.keyword(null, "cards")));
        TrumpCardKeyword = ((Keyword)(RT.keyword(null, "trump-card?")));
        MinusVar = ((Var)(RT.var("clojure.core", "-")));
        SomeVar = ((Var)(RT.var("clojure.core", "some")));
        SeqVar = ((Var)(RT.var("clojure.core", "seq")));
        CountVar = ((Var)(RT.var("clojure.core", "count")));
        SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
    }

    public GroupSortKey()
    {
    }

    /// <summary>
    /// Builds [trumpFlag, -cardCount, group-rank]. Clojure compares equal-length vectors element by
    /// element, so an ascending sort puts groups containing a trump card first, then larger groups,
    /// then lower group-rank.
    /// </summary>
    public APersistentVector invokeTyped(Object group)
    {
        Object c = group;
        Object isSeq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(c);
        // Applies the same seq-to-map normalization as the reducing steps, so keys are read from a
        // map in both cases.
        Object groupMap = ((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)c)) : c;
        Object group_rank = (object)RT.get(groupMap, (object)GroupRankKeyword);
        Object cards = (object)RT.get(groupMap, (object)CardsKeyword);
        object[] key = new Object[3];
        // some returns the first truthy :trump-card? value among the cards, or nil. Empty or nil
        // cards give nil, so the flag becomes 1.
        Object hasTrump = ((IFn)(SomeVar.getRawRoot())).invoke(TrumpCardKeyword, cards);
        // Example: {3 cards, no trump, rank 2} gives [1 -3 2], and {5 cards, one trump, rank 1}
        // gives [0 -5 1]. The second group sorts first.
        key[0] = (Object)(((hasTrump is bool) ? (bool)hasTrump : hasTrump != null) ? ((long)0) : ((long)1));
        // The count is negated so that an ascending sort yields larger groups first.
        key[1] = (Object)(-RT.count(cards));
        key[2] = (object)group_rank;
        return (APersistentVector)(RT.vector(key));
    }

    public override Object invoke(Object group)
    {
        return invokeTyped(group);
    }

    public override bool HasArity(int n)
    {
        if (n == 1)
            return true;
        return false;
    }

    internal readonly static Keyword GroupRankKeyword;

    internal readonly static Keyword CardsKeyword;

    internal readonly static Keyword TrumpCardKeyword;

    internal readonly static Var MinusVar;

    internal readonly static Var SomeVar;

    internal readonly static Var SeqVar;

    internal readonly static Var CountVar;

    internal readonly static Var SeqPredicateVar;
}

/// <summary>
/// Turns a pair [a b] into [b a]. It serves as a sort key for the [index count] pairs so that they
/// sort by count and then by index.
/// </summary>
public sealed class PairSwapper : AFunction
{

    static PairSwapper()
    {
        NthVar = ((Var)(RT.var("clojure.core", "nth")));
    }

    public PairSwapper()
    {
    }

    public APersistentVector invokeTyped(Object pair)
    {
        Object c = pair;
        // nth with a nil default means a pair shorter than two elements yields nil in place of the
        // missing value instead of throwing.
        Object first = ((IFn)(NthVar.getRawRoot())).invoke(c, (long)0, null);
        Object second = ((IFn)(NthVar.getRawRoot())).invoke(c, (long)1, null);
        return (APersistentVector)(RT.vector(second, first));
    }

    public override Object invoke(Object pair)
    {
        return invokeTyped(pair);
    }

    public override bool HasArity(int n)
    {
        if (n == 1)
            return true;
        return false;
    }

    internal readonly static Var NthVar;
}

/// <summary>
/// map-indexed callback that pairs a row's index with its card count.
/// </summary>
public sealed class IndexedRowCount : AFunction
{

    static IndexedRowCount()
    {
        RowCardCountVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "row-card-count")));
    }

    public IndexedRowCount()
    {
    }

    /// <summary>
    /// Calls row-card-count through its var on every invocation, so that var must already be bound
    /// by layout_expr_16.Register.
    /// </summary>
    public APersistentVector invokeTyped(Object i, Object r)
    {
        return (APersistentVector)(RT.vector(new object[] { i, ((IFn)(RowCardCountVar.getRawRoot())).invoke(r)}));
    }

    public override Object invoke(Object i, Object r)
    {
        return invokeTyped(i, r);
    }

    public override bool HasArity(int n)
    {
        if (n == 2)
            return true;
        return false;
    }

    internal readonly static Var RowCardCountVar;
}

/// <summary>
/// Reducing step for combine-rows-for-min-row. It works on a fixed-length rows vector created by
/// MinRowCombiner and never adds rows.
/// </summary>
public sealed class SplitOverflowingGroups : AFunction
{

    static SplitOverflowingGroups()
    {
        StartLineKeyword = ((Keyword)(RT.keyword(null, "start-line")));
        SourceSpanKeyword = ((Keyword)(RT.keyword(null, "source-span")));
        EndColumnKeyword = ((Keyword)(RT.keyword(null, "end-column")));
        ColumnKeyword = ((Keyword)(RT.keyword(null, "column")));
        LineKeyword = ((Keyword)(RT.keyword(null, "line")));
        CardsKeyword = ((Keyword)(RT.keyword(null, "cards")));
        EndLineKeyword = ((Keyword)(RT.keyword(null, "end-line")));
        StartColumnKeyword = ((Keyword)(RT.keyword(null, "start-column")));
        NthVar = ((Var)(RT.var("clojure.core", "nth")));
        SortByVar = ((Var)(RT.var("clojure.core", "sort-by")));
        RowCardCountVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "row-card-count")));
        DropVar = ((Var)(RT.var("clojure.core", "drop")));
        MinusVar = ((Var)(RT.var("clojure.core", "-")));
        FfirstVar = ((Var)(RT.var("clojure.core", "ffirst")));
        UpdateVar = ((Var)(RT.var("clojure.core", "update")));
        AssocVar = ((Var)(RT.var("clojure.core", "assoc")));
        SeqVar = ((Var)(RT.var("clojure.core", "seq")));
        CountVar = ((Var)(RT.var("clojure.core", "count")));
        PlusVar = ((Var)(RT.var("clojure.core", "+")));
        SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
        TakeVar = ((Var)(RT.var("clojure.core", "take")));
        ConjVar = ((Var)(RT.var("clojure.core", "conj")));
        MapIndexedVar = ((Var)(RT.var("clojure.core", "map-indexed")));
    }

    public SplitOverflowingGroups()
    {
    }

    /// <summary>
    /// The loop stands in for recursion. Each pass either places the whole group and ends, or
    /// places the leading cards that fit and retries with the rest.
    /// </summary>
    public override Object invoke(Object rows, Object group)
    {
        object row;
        while (true)
        {
            Object c = group;
            Object isSeq = ((IFn)(SeqPredicateVar.getRawRoot())).invoke(c);
            // Normalizes a seq group to a map. Split remainders are already maps, so later passes
            // take the map branch.
            Object groupMap = ((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)c)) : c;
            Object cards = (object)RT.get(groupMap, (object)CardsKeyword);
            // Finds the row with the fewest cards. The [index count] pairs are sorted by [count
            // index] through PairSwapper, and ffirst takes the index. Ties go to the lower index.
            // Example counts [10 7 7] give keys [10 0] [7 1] [7 2], so row 1 is chosen.
            Object lightestRow = ((IFn)(FfirstVar.getRawRoot())).invoke(((IFn)(SortByVar.getRawRoot())).invoke(((IObj)new PairSwapper()).withMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {LineKeyword, 202, ColumnKeyword, 37, SourceSpanKeyword, RT.mapUniqueKeys(new object[] {StartLineKeyword, 202, StartColumnKeyword, 37, EndLineKeyword, 202, EndColumnKeyword, 58})}))), ((IFn)(MapIndexedVar.getRawRoot())).invoke(((IObj)new IndexedRowCount()).withMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {LineKeyword, 201, ColumnKeyword, 41, SourceSpanKeyword, RT.mapUniqueKeys(new object[] {StartLineKeyword, 201, StartColumnKeyword, 41, EndLineKeyword, 201, EndColumnKeyword, 73})}))), rows)));
            // A vector called as a function looks up by index, so this is the chosen row's card
            // count.
            Object total = ((IFn)(RowCardCountVar.getRawRoot())).invoke((object)((IFn)rows).invoke(lightestRow));
            // free holds total plus group size minus MaxNum, the number of cards that would go
            // over MaxNum if the whole group went into this row.
            Object free = ((IFn)(MinusVar.getRawRoot())).invoke(((IFn)(PlusVar.getRawRoot())).invoke(total, (object)RT.count(cards)), MaxNum);
            // Zero or negative means the whole group fits. update conj appends it to the chosen
            // row and the loop ends.
            if (!Numbers.isPos(free))
            {
                row = ((IFn)(UpdateVar.getRawRoot())).invoke(rows, lightestRow, ConjVar.getRawRoot(), groupMap);
                break;
            }
            // remaining is the number of cards that still fit, which equals MaxNum minus total.
            // Example with MaxNum 10, a row of 7 and a group of 4: free is 1 and remaining is 3,
            // so 3 cards go in and 1 is carried to the next pass.
            Object remaining = ((IFn)(MinusVar.getRawRoot())).invoke((object)RT.count(cards), free);
            // The head and tail pieces keep all other keys of the group. The head gets the leading
            // cards, so card order is preserved. Their :cards become lazy sequences from take and
            // drop rather than vectors.
            Object head = ((IFn)(AssocVar.getRawRoot())).invoke(groupMap, (object)CardsKeyword, ((IFn)(TakeVar.getRawRoot())).invoke(remaining, cards));
            Object tail = ((IFn)(AssocVar.getRawRoot())).invoke(groupMap, (object)CardsKeyword, ((IFn)(DropVar.getRawRoot())).invoke(remaining, cards));
            Object newRows = ((IFn)(UpdateVar.getRawRoot())).invoke(rows, lightestRow, ConjVar.getRawRoot(), head);
            // Each pass makes progress only if the chosen row is below MaxNum. Under
            // MinRowCombiner no row ever exceeds MaxNum and total capacity is larger than the card
            // count, so such a row always exists.
            group = tail;
            rows = newRows;
        }
        return row;
    }

    public override bool HasArity(int n)
    {
        if (n == 2)
            return true;
        return false;
    }

    internal readonly static Keyword StartLineKeyword;

    internal readonly static Keyword SourceSpanKeyword;

    internal readonly static Keyword EndColumnKeyword;

    internal readonly static Keyword ColumnKeyword;

    internal readonly static Keyword LineKeyword;

    internal readonly static Keyword CardsKeyword;

    internal readonly static Keyword EndLineKeyword;

    internal readonly static Keyword StartColumnKeyword;

    internal readonly static Var NthVar;

    internal readonly static Var SortByVar;

    internal readonly static Var RowCardCountVar;

    internal readonly static Var DropVar;

    internal readonly static Var MinusVar;

    internal readonly static Var FfirstVar;

    internal readonly static Var UpdateVar;

    internal readonly static Var AssocVar;

    internal readonly static Var SeqVar;

    internal readonly static Var CountVar;

    internal readonly static Var PlusVar;

    internal readonly static Var SeqPredicateVar;

    internal readonly static Var TakeVar;

    internal readonly static Var ConjVar;

    internal readonly static Var MapIndexedVar;

    /// <summary>
    /// Row capacity in cards. MinRowCombiner sets it on a fresh instance before reducing.
    /// </summary>
    internal object MaxNum;
}

/// <summary>
/// Function bound to the combine-rows-for-min-row var. It fixes the number of rows up front and
/// fills them through SplitOverflowingGroups.
/// </summary>
public sealed class MinRowCombiner : AFunction
{

    static MinRowCombiner()
    {
        StartLineKeyword = ((Keyword)(RT.keyword(null, "start-line")));
        SourceSpanKeyword = ((Keyword)(RT.keyword(null, "source-span")));
        EndColumnKeyword = ((Keyword)(RT.keyword(null, "end-column")));
        ColumnKeyword = ((Keyword)(RT.keyword(null, "column")));
        GroupRankKeyword = ((Keyword)(RT.keyword(null, "group-rank")));
        LineKeyword = ((Keyword)(RT.keyword(null, "line")));
        CardsKeyword = ((Keyword)(RT.keyword(null, "cards")));
        EndLineKeyword = ((Keyword)(RT.keyword(null, "end-line")));
        StartColumnKeyword = ((Keyword)(RT.keyword(null, "start-column")));
        TrumpCardKeyword = ((Keyword)(RT.keyword(null, "trump-card?")));
        NthVar = ((Var)(RT.var("clojure.core", "nth")));
        SortByVar = ((Var)(RT.var("clojure.core", "sort-by")));
        RowCardCountVar = ((Var)(RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "row-card-count")));
        IncVar = ((Var)(RT.var("clojure.core", "inc")));
        DropVar = ((Var)(RT.var("clojure.core", "drop")));
        MinusVar = ((Var)(RT.var("clojure.core", "-")));
        FfirstVar = ((Var)(RT.var("clojure.core", "ffirst")));
        UpdateVar = ((Var)(RT.var("clojure.core", "update")));
        ReduceVar = ((Var)(RT.var("clojure.core", "reduce")));
        SomeVar = ((Var)(RT.var("clojure.core", "some")));
        AssocVar = ((Var)(RT.var("clojure.core", "assoc")));
        CompVar = ((Var)(RT.var("clojure.core", "comp")));
        SeqVar = ((Var)(RT.var("clojure.core", "seq")));
        MapVar = ((Var)(RT.var("clojure.core", "map")));
        CountVar = ((Var)(RT.var("clojure.core", "count")));
        PlusVar = ((Var)(RT.var("clojure.core", "+")));
        SeqPredicateVar = ((Var)(RT.var("clojure.core", "seq?")));
        TakeVar = ((Var)(RT.var("clojure.core", "take")));
        ConjVar = ((Var)(RT.var("clojure.core", "conj")));
        VecVar = ((Var)(RT.var("clojure.core", "vec")));
        RepeatVar = ((Var)(RT.var("clojure.core", "repeat")));
        MapIndexedVar = ((Var)(RT.var("clojure.core", "map-indexed")));
    }

    public MinRowCombiner()
    {
    }

    public override Object invoke(Object cardGroups, Object maxNum)
    {
        // Total number of cards across all groups, counting each group's :cards.
        Object total = ((IFn)(ReduceVar.getRawRoot())).invoke(PlusVar.getRawRoot(), (long)0, ((IFn)(MapVar.getRawRoot())).invoke(((IFn)(CompVar.getRawRoot())).invoke(CountVar.getRawRoot(), CardsKeyword), cardGroups));
        // The quotient truncates and inc adds one row, so rowCount × maxNum always exceeds total
        // when maxNum is positive. Example with maxNum 10: a total of 22 gives 3 rows, and so does
        // a total of 20. A maxNum of zero makes the quotient throw.
        Object rowCount = ((IFn)(IncVar.getRawRoot())).invoke((object)Numbers.quotient(total, maxNum));
        // vec of repeat builds an indexable vector of empty rows, which update needs for its
        // index-based writes. Rows that receive nothing stay empty in the result.
        Object rows = ((IFn)(VecVar.getRawRoot())).invoke(((IFn)(RepeatVar.getRawRoot())).invoke(rowCount, PersistentVector.EMPTY));
        // Orders groups by GroupSortKey, so trump-bearing and larger groups claim the emptiest
        // rows first.
        Object sortedGroups = ((IFn)(SortByVar.getRawRoot())).invoke(((IObj)new GroupSortKey()).withMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {LineKeyword, 193, ColumnKeyword, 33, SourceSpanKeyword, RT.mapUniqueKeys(new object[] {StartLineKeyword, 193, StartColumnKeyword, 33, EndLineKeyword, 196, EndColumnKeyword, 47})}))), cardGroups);
        IFn reduce = (IFn)(ReduceVar.getRawRoot());
        SplitOverflowingGroups splitter = new SplitOverflowingGroups();
        // Each call gets its own splitter carrying maxNum, so no state is shared between calls.
        splitter.MaxNum = maxNum;
        // The result is the rows vector after every sorted group has been placed. Empty cardGroups
        // give a total of 0, one row, and [[]].
        return reduce.invoke(((IObj)splitter).withMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {LineKeyword, 199, ColumnKeyword, 7, SourceSpanKeyword, RT.mapUniqueKeys(new object[] {StartLineKeyword, 199, StartColumnKeyword, 7, EndLineKeyword, 212, EndColumnKeyword, 47})}))), rows, sortedGroups);
    }

    public override bool HasArity(int n)
    {
        if (n == 2)
            return true;
        return false;
    }

    internal readonly static Keyword StartLineKeyword;

    internal readonly static Keyword SourceSpanKeyword;

    internal readonly static Keyword EndColumnKeyword;

    internal readonly static Keyword ColumnKeyword;

    internal readonly static Keyword GroupRankKeyword;

    internal readonly static Keyword LineKeyword;

    internal readonly static Keyword CardsKeyword;

    internal readonly static Keyword EndLineKeyword;

    internal readonly static Keyword StartColumnKeyword;

    internal readonly static Keyword TrumpCardKeyword;

    internal readonly static Var NthVar;

    internal readonly static Var SortByVar;

    internal readonly static Var RowCardCountVar;

    internal readonly static Var IncVar;

    internal readonly static Var DropVar;

    internal readonly static Var MinusVar;

    internal readonly static Var FfirstVar;

    internal readonly static Var UpdateVar;

    internal readonly static Var ReduceVar;

    internal readonly static Var SomeVar;

    internal readonly static Var AssocVar;

    internal readonly static Var CompVar;

    internal readonly static Var SeqVar;

    internal readonly static Var MapVar;

    internal readonly static Var CountVar;

    internal readonly static Var PlusVar;

    internal readonly static Var SeqPredicateVar;

    internal readonly static Var TakeVar;

    internal readonly static Var ConjVar;

    internal readonly static Var VecVar;

    internal readonly static Var RepeatVar;

    internal readonly static Var MapIndexedVar;
}

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// Holds the registration of combine-rows-for-min-row.
    /// </summary>
    public static class layout_expr_17
    {
        /// <summary>
        /// Binds the var's root to a new MinRowCombiner and sets its arglists, doc string and
        /// source-position metadata.
        /// </summary>
        public static void Register()
        {
            Var __v = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "combine-rows-for-min-row");
            __v.bindRoot(new MinRowCombiner());
            __v.setMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "arglists"), PersistentList.create((IList)(new object[] {(APersistentVector)(RT.vector(new object[] {Symbol.intern(null, "card-groups"), Symbol.intern(null, "max-num")}))})), Keyword.intern(null, "doc"), "贪心装箱，最小化行数。按组优先级排序后，依次放入最空的行。超出时拆分组。\n  用于三人二七王等牌多需要紧凑排布的场景。", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 182, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 214, Keyword.intern(null, "end-column"), 22}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 182, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"})));
        }

    }
}

/// <summary>
/// Returns idx − (cnt − 1) / 2.0, the position of item idx relative to the middle of cnt items.
/// Example: with cnt 5, idx 0 gives -2.0 and idx 2 gives 0.0; with cnt 4, idx 0 gives -1.5.
/// </summary>
public sealed class CenterOffset : AFunction
{

    static CenterOffset()
    {
        MinusVar = ((Var)(RT.var("clojure.core", "-")));
        DivideVar = ((Var)(RT.var("clojure.core", "/")));
        DecVar = ((Var)(RT.var("clojure.core", "dec")));
    }

    public CenterOffset()
    {
    }

    public override Object invoke(Object cnt, Object idx)
    {
        // Dividing by the double 2.0 makes the result a double even for whole offsets, so odd and
        // even counts are handled alike.
        return ((IFn)(MinusVar.getRawRoot())).invoke(idx, ((IFn)(DivideVar.getRawRoot())).invoke(((IFn)(DecVar.getRawRoot())).invoke(cnt), (double)2.0));
    }

    public override bool HasArity(int n)
    {
        if (n == 2)
            return true;
        return false;
    }

    internal readonly static Var MinusVar;

    internal readonly static Var DivideVar;

    internal readonly static Var DecVar;
}

namespace nornerio.integrated_client.design.game.card.card_area
{
    /// <summary>
    /// Holds the registration of center-offset, marked :private in its metadata.
    /// </summary>
    public static class layout_expr_18
    {
        public static void Register()
        {
            Var __v = RT.var("nornerio.integrated-client.design.game.card.card-area.layout", "center-offset");
            __v.bindRoot(new CenterOffset());
            __v.setMeta((IPersistentMap)(RT.mapUniqueKeys(new object[] {Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)(new object[] {(APersistentVector)(RT.vector(new object[] {Symbol.intern(null, "cnt"), Symbol.intern(null, "idx")}))})), Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {Keyword.intern(null, "start-line"), 216, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 216, Keyword.intern(null, "end-column"), 58}), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 216, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/card/card_area/layout.clj"})));
        }

    }
}

/// <summary>
/// Returns the card with :row-group-no set to this instance's RowGroupNo, adding or overwriting
/// that key.
/// </summary>
public sealed class RowGroupNumberAssigner : AFunction
{

    static RowGroupNumberAssigner()
    {
        RowGroupNoKeyword = ((Keyword)(RT.keyword(null, "row-group-no")));
        AssocVar = ((Var)(RT.var("clojure.core", "assoc")));
    }

    public RowGroupNumberAssigner()
    {
    }

    public override Object invoke(Object card)
    {
        return ((IFn)(AssocVar.getRawRoot())).invoke(card, RowGroupNoKeyword, RowGroupNo);
    }

    public override bool HasArity(int n)
    {
        if (n == 1)
            return true;
        return false;
    }

    internal readonly static Keyword RowGroupNoKeyword;

    internal readonly static Var AssocVar;

    /// <summary>
    /// Value written onto every card this instance handles. The creating code sets it before the
    /// function is called.
    /// </summary>
    internal object RowGroupNo;
}

/// <summary>
/// Replaces a card with the entry that Lookup holds under the card's :entity-id.
/// </summary>
public sealed class EntityLookup : AFunction
{

    static EntityLookup()
    {
        EntityIdKeyword = ((Keyword)(RT.keyword(null, "entity-id")));
    }

    public EntityLookup()
    {
    }

    public override Object invoke(Object card)
    {
        // The card itself is the not-found default, so a card whose id has no entry comes back
        // unchanged. A key mapped to nil returns nil.
        return RT.get(Lookup, (object)((IFn)(EntityIdKeyword)).invoke(card), card);
    }

    public override bool HasArity(int n)
    {
        if (n == 1)
            return true;
        return false;
    }

    internal readonly static Keyword EntityIdKeyword;

    /// <summary>
    /// Map of entity id to replacement card. The creating code sets it before the function is
    /// called.
    /// </summary>
    internal object Lookup;
}
