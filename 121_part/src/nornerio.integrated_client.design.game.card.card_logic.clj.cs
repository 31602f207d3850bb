/*
 * Matches a group of picked hand entries against candidate moves and works out which further hand
 * entries those moves still need. Each step is a small function object that calls the others, or
 * the card-logic Vars, through clojure.lang. MoveGroupingPipeline drives the flow: it keeps the
 * moves that are larger than the picked group and adds :submatch-remain to each through
 * move-with-submatch-info. It can then set aside moves that need rare cards, and for every kept
 * move it asks must-add-in-match-moves which entries would fill what is left. Per their summaries,
 * those two Vars are SubmatchConditionCheck and SortedCardMatcher. SortedCardMatcher orders the
 * pool and passes it to CardReduceFilter, whose reduce with CardSplitMatcher uses up one pool
 * entry for each remaining condition. Classes with an instance field take their captured value
 * from that field, so it must be set in the object initializer before invoke runs.
 */
using Magic;
using clojure.lang;

public class SubmatchConditionCheck : AFunction {
    internal static Keyword PoolKey;
    internal static Keyword SubmatchRemainKey;
    internal static Keyword CardsCondKey;
    internal static global::clojure.lang.Var NthVar;
    internal static global::clojure.lang.Var MoveCardConditionsVar;
    internal static global::clojure.lang.Var AssocVar;
    internal static global::clojure.lang.Var CardsSubmatchConditionsVar;
    internal static global::clojure.lang.Var EveryVar;
    internal static global::clojure.lang.Var GetInVar;

    /// <summary>
    /// Keywords and Vars are resolved once per type. Each invoke then reads a Var's root with
    /// getRawRoot, so a redefined function takes effect on the next call, while a thread-local
    /// binding of the Var is ignored.
    /// </summary>
    static SubmatchConditionCheck() {
        PoolKey = Keyword.intern(null, "pool");
        SubmatchRemainKey = Keyword.intern(null, "submatch-remain");
        CardsCondKey = Keyword.intern(null, "cards-cond");
        NthVar = RT.var("clojure.core", "nth");
        MoveCardConditionsVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-conditions");
        AssocVar = RT.var("clojure.core", "assoc");
        CardsSubmatchConditionsVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "cards-submatch-conditions?");
        EveryVar = RT.var("clojure.core", "every?");
        GetInVar = RT.var("clojure.core", "get-in");
    }

    public SubmatchConditionCheck() {
    }

    /// <summary>
    /// move-with-submatch-info: the move with :submatch-remain, the conditions the cards leave over,
    /// when the cards lie in its pool and each takes a condition of its own; else nil.
    /// </summary>
    public override object invoke(object move, object cards) {
        // move-card-conditions is read as a pair. Using nth with a nil default means a nil or
        // short result gives nil parts instead of throwing.
        object conditions = ((clojure.lang.IFn)MoveCardConditionsVar.getRawRoot()).invoke(move);
        object f = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(conditions, 0L, null);
        object conds = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(conditions, 1L, null);
        // The optional pool is looked up before the early return, but it is only used after f has
        // been found non-nil.
        object pool = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(move, RT.vector(CardsCondKey, PoolKey));
        // A move whose conditions have no first part never matches, whatever the cards are.
        if (f == null) {
            return null;
        }
        // every? calls the pool value on each card, so the pool must be callable, for example a
        // set, map or function. When it is a set, every card must be a member. With no cards at
        // all every? is true, and when the pool is nil there is no restriction.
        object r = pool == null ? (object)true : ((clojure.lang.IFn)EveryVar.getRawRoot()).invoke(pool, cards);
        // Clojure truthiness applies: only nil and false reject the move.
        if (!(r is bool ? (bool)r : r != null)) {
            return null;
        }
        // The arguments go in the order cards, conds, f. The first part of the conditions is
        // passed last.
        object remain = ((clojure.lang.IFn)CardsSubmatchConditionsVar.getRawRoot()).invoke(cards, conds, f);
        // Only a nil result rejects the move. Any other value, including an empty collection, is
        // stored under :submatch-remain on a new map; the caller's move map is not changed.
        return remain == null ? null : ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(move, SubmatchRemainKey, remain);
    }

    /// <summary>
    /// Reports only the two-argument form, the one invoke overload this class defines.
    /// </summary>
    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Composes InnerFunction with :card. It calls InnerFunction on an entry's card, so a card-level
/// predicate such as a move's pool can filter hand entries.
/// </summary>
public class CardOfFunction : AFunction {
    internal static Keyword CardKey;
    internal object InnerFunction;

    static CardOfFunction() {
        CardKey = Keyword.intern(null, "card");
    }

    public CardOfFunction() {
    }

    public override object invoke(object c) {
        // When an entry has no :card, InnerFunction receives nil.
        return ((clojure.lang.IFn)InnerFunction)
            .invoke(((clojure.lang.IFn)(object)CardKey).invoke(c));
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Predicate for split-with: it is true while an entry's card does not meet cond, so split-with
/// stops at the first entry whose card does. The cond field must be set before use.
/// </summary>
public class NegatedCardMatchFilter : AFunction, Magic.Function<bool, object> {
    internal static Keyword CardKey;
    internal static global::clojure.lang.Var CardMatchFilterCondVar;
    internal static global::clojure.lang.Var NotVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var SeqPredicateVar;
    internal object cond;

    static NegatedCardMatchFilter() {
        CardKey = Keyword.intern(null, "card");
        CardMatchFilterCondVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-filter-cond?");
        NotVar = RT.var("clojure.core", "not");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public NegatedCardMatchFilter() {
    }

    /// <summary>
    /// Typed path that returns a CLR bool; invoke below boxes the same answer for generic IFn
    /// callers.
    /// </summary>
    public bool invokeTyped(object entry) {
        object c = entry;
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(c);
        // An entry that is a seq is read as alternating keys and values, as Clojure map
        // destructuring does; for example the seq (:card c) becomes {:card c}. Any other value is
        // used as a map directly.
        object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)c)) : c;
        object card = RT.get(map, (object)CardKey);
        object matches = ((clojure.lang.IFn)CardMatchFilterCondVar.getRawRoot()).invoke(cond, card);
        // A nil answer from card-match-filter-cond? counts as no match, so this returns true for
        // it.
        return !(matches is bool ? (bool)matches : matches != null);
    }

    public override object invoke(object entry) {
        return invokeTyped(entry)
            ? (object)Constants.True
            : (object)Constants.False;
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Reducing function for CardReduceFilter. The accumulator is [remaining-pool picked], and each
/// remaining condition is one reduce step.
/// </summary>
public class CardSplitMatcher : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword CardKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static global::clojure.lang.Var NthVar;
    internal static global::clojure.lang.Var CardMatchFilterCondVar;
    internal static global::clojure.lang.Var FirstVar;
    internal static global::clojure.lang.Var NextVar;
    internal static global::clojure.lang.Var SplitWithVar;
    internal static global::clojure.lang.Var NotVar;
    internal static global::clojure.lang.Var ConcatVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var SeqPredicateVar;
    internal static global::clojure.lang.Var ConjVar;

    static CardSplitMatcher() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        CardKey = Keyword.intern(null, "card");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        NthVar = RT.var("clojure.core", "nth");
        CardMatchFilterCondVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-filter-cond?");
        FirstVar = RT.var("clojure.core", "first");
        NextVar = RT.var("clojure.core", "next");
        SplitWithVar = RT.var("clojure.core", "split-with");
        NotVar = RT.var("clojure.core", "not");
        ConcatVar = RT.var("clojure.core", "concat");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }

    /// <summary>
    /// This is set by its field initializer, which C# runs before the static constructor body, so
    /// it is ready as soon as the other Vars are.
    /// </summary>
    internal static global::clojure.lang.Var ReducedVar = RT.var("clojure.core", "reduced");

    public CardSplitMatcher() {
    }

    /// <summary>
    /// Step over the conditions still to pick: takes out of the pool the first entry whose :card meets
    /// cond and adds it to the picked ones; [pool picked] in and out, nil when no entry meets it.
    /// </summary>
    public override object invoke(object acc, object cond) {
        // Destructures the accumulator. A nil or short accumulator gives nil parts.
        object pool = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(acc, 0L, null);
        object picked = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(acc, 1L, null);
        // split-with divides the pool at the first entry whose card meets cond. "before" holds the
        // non-matching entries in front of it, and "after" begins with that entry.
        object parts = ((clojure.lang.IFn)SplitWithVar.getRawRoot()).invoke(new NegatedCardMatchFilter() { cond = cond }, pool);
        object before = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(parts, 0L, null);
        object after = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(parts, 1L, null);
        // No entry meets cond. reduced ends the whole reduce at once, and its nil becomes the
        // reduce result, which CardReduceFilter treats as failure.
        if (((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(after) == null) {
            return ((clojure.lang.IFn)ReducedVar.getRawRoot()).invoke(null);
        }
        // Removes the matched entry from the pool so it cannot fill a later condition, and appends
        // it to picked. For example, pool (a b c) with only b matching becomes [(a c) [... b]].
        // The new pool is a lazy concat, which nth and split-with accept on the next step.
        return RT.vector(((clojure.lang.IFn)ConcatVar.getRawRoot()).invoke(before, ((clojure.lang.IFn)NextVar.getRawRoot()).invoke(after)), ((clojure.lang.IFn)ConjVar.getRawRoot()).invoke(picked, ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(after)));
    }

    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Fills a move's remaining conditions from a hand pool by first fit. The order of the pool passed
/// in decides which entries are chosen, which is why SortedCardMatcher sorts it first.
/// </summary>
public class CardReduceFilter : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword PoolKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword CardKey;
    internal static Keyword LineKey;
    internal static Keyword SubmatchRemainKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword CardsCondKey;
    internal static global::clojure.lang.Var NthVar;
    internal static global::clojure.lang.Var CardMatchFilterCondVar;
    internal static global::clojure.lang.Var FirstVar;
    internal static global::clojure.lang.Var NextVar;
    internal static global::clojure.lang.Var SplitWithVar;
    internal static global::clojure.lang.Var NotVar;
    internal static global::clojure.lang.Var ReduceVar;
    internal static global::clojure.lang.Var ConcatVar;
    internal static global::clojure.lang.Var RemoveVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var FilterVar;
    internal static global::clojure.lang.Var GetInVar;
    internal static global::clojure.lang.Var SeqPredicateVar;
    internal static global::clojure.lang.Var ConjVar;
    internal static global::clojure.lang.Var ReducedVar;
    internal static global::clojure.lang.Var EmptyPredicateVar;

    static CardReduceFilter() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        PoolKey = Keyword.intern(null, "pool");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        CardKey = Keyword.intern(null, "card");
        LineKey = Keyword.intern(null, "line");
        SubmatchRemainKey = Keyword.intern(null, "submatch-remain");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        CardsCondKey = Keyword.intern(null, "cards-cond");
        NthVar = RT.var("clojure.core", "nth");
        CardMatchFilterCondVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-filter-cond?");
        FirstVar = RT.var("clojure.core", "first");
        NextVar = RT.var("clojure.core", "next");
        SplitWithVar = RT.var("clojure.core", "split-with");
        NotVar = RT.var("clojure.core", "not");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConcatVar = RT.var("clojure.core", "concat");
        RemoveVar = RT.var("clojure.core", "remove");
        SeqVar = RT.var("clojure.core", "seq");
        FilterVar = RT.var("clojure.core", "filter");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
        ReducedVar = RT.var("clojure.core", "reduced");
        EmptyPredicateVar = RT.var("clojure.core", "empty?");
    }

    public CardReduceFilter() {
    }

    /// <summary>
    /// The pool entries that fill a move's :submatch-remain, one per condition in pool order, taken
    /// only from entries whose card lies in the move's pool; nil when they cannot all be filled.
    /// </summary>
    public override object invoke(object move, object pool) {
        // The move's own pool is applied to each entry's :card, not to the entry itself.
        object movePool = ((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(move, RT.vector(CardsCondKey, PoolKey));
        // When the move has no pool, every entry is a candidate. Otherwise filter lazily keeps
        // only the entries CardOfFunction accepts.
        object candidates = movePool == null ? pool : ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new CardOfFunction() { InnerFunction = movePool }, pool);
        // Reduces over :submatch-remain from [candidates []]. Each condition, in order, takes the
        // earliest remaining candidate it accepts, and earlier choices are not revisited. When
        // :submatch-remain is nil or empty, reduce returns the initial vector unchanged.
        object acc = ((clojure.lang.IFn)ReduceVar.getRawRoot()).invoke(new CardSplitMatcher(), RT.vector(candidates, PersistentVector.EMPTY), ((clojure.lang.IFn)(object)SubmatchRemainKey).invoke(move));
        // acc is nil only after CardSplitMatcher returned reduced nil. Otherwise the picked vector
        // is returned, which is [] when nothing remained to fill.
        return acc == null ? null : ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(acc, 1L, null);
    }

    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Sort key for SortedCardMatcher: it gives the third element, index 2, of an entry's :position.
/// </summary>
public class PositionSecond : AFunction {
    internal static Keyword PositionKey;
    internal static global::clojure.lang.Var NthVar;

    static PositionSecond() {
        PositionKey = Keyword.intern(null, "position");
        NthVar = RT.var("clojure.core", "nth");
    }

    public PositionSecond() {
    }

    public override object invoke(object c) {
        // nth is called without a default, so a :position vector must have at least three
        // elements.
        return ((clojure.lang.IFn)NthVar.getRawRoot())
            .invoke(((clojure.lang.IFn)(object)PositionKey).invoke(c), 2L);
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Orders the hand before first-fit picking, so CardReduceFilter's earliest-match rule prefers the
/// entries that sort first.
/// </summary>
public class SortedCardMatcher : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword PoolKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword RareCardKey;
    internal static Keyword CardKey;
    internal static Keyword LineKey;
    internal static Keyword IdKey;
    internal static Keyword SubmatchRemainKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword PositionKey;
    internal static Keyword CardsCondKey;
    internal static global::clojure.lang.Var NthVar;
    internal static global::clojure.lang.Var SortByVar;
    internal static global::clojure.lang.Var CardMatchFilterCondVar;
    internal static global::clojure.lang.Var FirstVar;
    internal static global::clojure.lang.Var JuxtVar;
    internal static global::clojure.lang.Var NextVar;
    internal static global::clojure.lang.Var SplitWithVar;
    internal static global::clojure.lang.Var NotVar;
    internal static global::clojure.lang.Var ReduceVar;
    internal static global::clojure.lang.Var ConcatVar;
    internal static global::clojure.lang.Var RemoveVar;
    internal static global::clojure.lang.Var CompVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var FilterVar;
    internal static global::clojure.lang.Var GetInVar;
    internal static global::clojure.lang.Var SeqPredicateVar;
    internal static global::clojure.lang.Var ConjVar;
    internal static global::clojure.lang.Var ReducedVar;
    internal static global::clojure.lang.Var EmptyPredicateVar;

    static SortedCardMatcher() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        PoolKey = Keyword.intern(null, "pool");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        RareCardKey = Keyword.intern(null, "rare-card?");
        CardKey = Keyword.intern(null, "card");
        LineKey = Keyword.intern(null, "line");
        IdKey = Keyword.intern(null, "id");
        SubmatchRemainKey = Keyword.intern(null, "submatch-remain");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        PositionKey = Keyword.intern(null, "position");
        CardsCondKey = Keyword.intern(null, "cards-cond");
        NthVar = RT.var("clojure.core", "nth");
        SortByVar = RT.var("clojure.core", "sort-by");
        CardMatchFilterCondVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "card-match-filter-cond?");
        FirstVar = RT.var("clojure.core", "first");
        JuxtVar = RT.var("clojure.core", "juxt");
        NextVar = RT.var("clojure.core", "next");
        SplitWithVar = RT.var("clojure.core", "split-with");
        NotVar = RT.var("clojure.core", "not");
        ReduceVar = RT.var("clojure.core", "reduce");
        ConcatVar = RT.var("clojure.core", "concat");
        RemoveVar = RT.var("clojure.core", "remove");
        CompVar = RT.var("clojure.core", "comp");
        SeqVar = RT.var("clojure.core", "seq");
        FilterVar = RT.var("clojure.core", "filter");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
        ReducedVar = RT.var("clojure.core", "reduced");
        EmptyPredicateVar = RT.var("clojure.core", "empty?");
    }

    public SortedCardMatcher() {
    }

    /// <summary>
    /// must-add-in-match-moves: the hand entries a matched move still needs, common cards before rare
    /// ones and in layout order.
    /// </summary>
    public override object invoke(object move, object pool) {
        // juxt builds the key [rare-card? position-third] for each entry, and two-element vectors
        // compare element by element. nil sorts before false, and false before true, so entries
        // without the flag or with false come first, each group in ascending position. For example
        // [false 7] comes before [true 2].
        object sorted = ((clojure.lang.IFn)SortByVar.getRawRoot()).invoke(((clojure.lang.IFn)JuxtVar.getRawRoot()).invoke(RareCardKey, new PositionSecond()), pool);
        // CardReduceFilter holds no state, so a fresh instance per call behaves the same as a
        // shared one.
        return new CardReduceFilter().invoke(move, sorted);
    }

    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Predicate over conditions for one fixed card, held in the card field. A condition matches when
/// both its :suit and its :num equal the card's.
/// </summary>
public class SuitNumMatch : AFunction {
    internal static Keyword SuitKey;
    internal static Keyword NumKey;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var EqualsVar;
    internal static global::clojure.lang.Var SeqPredicateVar;
    internal object card;

    static SuitNumMatch() {
        SuitKey = Keyword.intern(null, "suit");
        NumKey = Keyword.intern(null, "num");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public SuitNumMatch() {
    }

    public override object invoke(object condition) {
        object c = condition;
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(c);
        // Destructures the condition the same way NegatedCardMatchFilter does: a seq is read as
        // key/value pairs, anything else is used as a map.
        object map = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)c)) : c;
        object suit = RT.get(map, (object)SuitKey);
        object num = RT.get(map, (object)NumKey);
        // A condition without :suit compares nil, so it matches only a card whose :suit is also
        // nil or absent. The same holds for :num below.
        object suitEquals = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(suit, (object)((clojure.lang.IFn)(object)SuitKey).invoke(card));
        object suitResult = suitEquals;
        // When the suits differ, the false from = is returned unchanged. Otherwise the num
        // comparison decides, so the result is always a boolean.
        return (suitEquals is bool ? (bool)suitResult : suitResult != null) ? (object)((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(num, (object)((clojure.lang.IFn)(object)NumKey).invoke(card)) : suitEquals;
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Works like partial with the fixed value placed last: invoke calls TargetFunction with (c, card).
/// MoveGroupingPipeline uses it with a list of rare cards and with the remaining pool, not only a
/// single card.
/// </summary>
public class TargetFunctionCall : AFunction {
    internal object TargetFunction;
    internal object card;

    public TargetFunctionCall() {
    }

    public override object invoke(object c) {
        return ((clojure.lang.IFn)TargetFunction)
            .invoke(c, card);
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

public class AnySuitNumMatch : AFunction {
    internal static Keyword SuitKey;
    internal static Keyword NumKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword LineKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword MatchKey;
    internal static global::clojure.lang.Var SomeVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var EqualsVar;
    internal static global::clojure.lang.Var SeqPredicateVar;
    /// <summary>
    /// Neither of these two fields is read by invoke; only conds matters.
    /// </summary>
    internal object Operand;
    internal object OtherOperand;
    /// <summary>
    /// Must be set before invoke. It holds the conditions tried against each card.
    /// </summary>
    internal object conds;

    static AnySuitNumMatch() {
        SuitKey = Keyword.intern(null, "suit");
        NumKey = Keyword.intern(null, "num");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        LineKey = Keyword.intern(null, "line");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        MatchKey = Keyword.intern(null, "match");
        SomeVar = RT.var("clojure.core", "some");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public AnySuitNumMatch() {
    }

    /// <summary>
    /// True when some condition of conds names the card's suit and num.
    /// </summary>
    public override object invoke(object card) {
        // some gives the first truthy SuitNumMatch result, which is true, or nil. It never gives
        // false, and with a nil or empty conds it gives nil.
        return ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(new SuitNumMatch() { card = card }, conds);
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Tells whether a move still needs a card from a given rare list. The true-or-nil result is used
/// by MoveGroupingPipeline as a group-by key.
/// </summary>
public class MoveConditionMatch : AFunction {
    internal static Keyword SuitKey;
    internal static Keyword NumKey;
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword LineKey;
    internal static Keyword SubmatchRemainKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword MatchKey;
    internal static global::clojure.lang.Var NthVar;
    internal static global::clojure.lang.Var MoveCardConditionsVar;
    internal static global::clojure.lang.Var SomeVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var EqualsVar;
    internal static global::clojure.lang.Var SeqPredicateVar;

    static MoveConditionMatch() {
        SuitKey = Keyword.intern(null, "suit");
        NumKey = Keyword.intern(null, "num");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        CardsTypeKey = Keyword.intern(null, "cards-type");
        LineKey = Keyword.intern(null, "line");
        SubmatchRemainKey = Keyword.intern(null, "submatch-remain");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        MatchKey = Keyword.intern(null, "match");
        NthVar = RT.var("clojure.core", "nth");
        MoveCardConditionsVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-conditions");
        SomeVar = RT.var("clojure.core", "some");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public MoveConditionMatch() {
    }

    /// <summary>
    /// move-contains-rare-card?: whether the move, in what it still needs (:submatch-remain) or else in
    /// all its conditions, takes one of the rare cards.
    /// </summary>
    public override object invoke(object move, object rareCards) {
        // The remaining conditions of an already matched move are tried first.
        object conds = ((clojure.lang.IFn)(object)SubmatchRemainKey).invoke(move);
        // Only a missing or nil :submatch-remain falls back to the full conditions. An empty one
        // stays empty, and the some below then gives nil, so a fully matched move counts as
        // needing no rare card.
        if (conds == null) {
            // Takes the second part of move-card-conditions, the same conds that
            // SubmatchConditionCheck passes on.
            conds = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(((clojure.lang.IFn)MoveCardConditionsVar.getRawRoot()).invoke(move), 1L, null);
        }
        // Gives true when some rare card meets some condition, and nil otherwise, including when
        // rareCards is nil or empty.
        return ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(new AnySuitNumMatch() { conds = conds }, rareCards);
    }

    public override bool HasArity(int c) {
        if (c != 2) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// True when every element of :submatch-remain is itself empty. It is also true when
/// :submatch-remain is nil or empty, because every? over no elements is true.
/// </summary>
public class SubmatchRemainEmpty : AFunction, Magic.Function<bool, object> {
    internal static Keyword SubmatchRemainKey;
    internal static global::clojure.lang.Var EveryVar;
    internal static global::clojure.lang.Var EmptyPredicateVar;

    static SubmatchRemainEmpty() {
        SubmatchRemainKey = Keyword.intern(null, "submatch-remain");
        EveryVar = RT.var("clojure.core", "every?");
        EmptyPredicateVar = RT.var("clojure.core", "empty?");
    }

    public SubmatchRemainEmpty() {
    }

    public bool invokeTyped(object c) {
        // The root of empty? is passed as the predicate value, so each element of :submatch-remain
        // must be something empty? accepts.
        object allEmpty = ((clojure.lang.IFn)EveryVar.getRawRoot()).invoke(EmptyPredicateVar.getRawRoot(), (object)((clojure.lang.IFn)(object)SubmatchRemainKey).invoke(c));
        return allEmpty is bool ? (bool)allEmpty : allEmpty != null;
    }

    public override object invoke(object c) {
        return invokeTyped(c)
            ? (object)Constants.True
            : (object)Constants.False;
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Adapter for map over moves: it calls move-with-submatch-info with the move first and the
/// captured SubmatchInfo, the picked cards, second.
/// </summary>
public class MoveSubmatchInfo : AFunction {
    internal static global::clojure.lang.Var MoveWithSubmatchInfoVar;
    internal object SubmatchInfo;

    static MoveSubmatchInfo() {
        MoveWithSubmatchInfoVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-with-submatch-info");
    }

    public MoveSubmatchInfo() {
    }

    public override object invoke(object move) {
        return ((clojure.lang.IFn)MoveWithSubmatchInfoVar.getRawRoot())
            .invoke(move, SubmatchInfo);
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Gives the second element of a pair; a nil or short pair gives nil. MoveGroupingPipeline applies
/// it to group-by entries [count moves] so that mapcat yields the moves.
/// </summary>
public class PairSecond : AFunction {
    internal static global::clojure.lang.Var NthVar;

    static PairSecond() {
        NthVar = RT.var("clojure.core", "nth");
    }

    public PairSecond() {
    }

    public override object invoke(object pair) {
        object c = pair;
        object first = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(c, 0L, (object)null);
        object second = ((clojure.lang.IFn)NthVar.getRawRoot()).invoke(c, 1L, (object)null);
        return second;
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Keeps map entries whose key is greater than Threshold. For example, an entry keyed 3 passes with
/// Threshold 2, while one keyed 2 does not.
/// </summary>
public class KeyGreaterThan : AFunction {
    internal static global::clojure.lang.Var KeyVar;
    internal static global::clojure.lang.Var GreaterThanVar;
    internal int Threshold;

    static KeyGreaterThan() {
        KeyVar = RT.var("clojure.core", "key");
        GreaterThanVar = RT.var("clojure.core", ">");
    }

    public KeyGreaterThan() {
    }

    public override object invoke(object c) {
        return ((clojure.lang.IFn)GreaterThanVar.getRawRoot())
            .invoke(((clojure.lang.IFn)KeyVar.getRawRoot()).invoke(c), Threshold);
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Builds the set of :id values of the elements of :submatch-remain. Duplicates collapse, an
/// element without :id adds nil, and a nil or empty remain gives an empty set.
/// </summary>
public class CollectIds : AFunction {
    internal static Keyword IdKey;
    internal static Keyword SubmatchRemainKey;
    internal static global::clojure.lang.Var ApplyVar;
    internal static global::clojure.lang.Var MapVar;
    internal static global::clojure.lang.Var HashSetVar;

    static CollectIds() {
        IdKey = Keyword.intern(null, "id");
        SubmatchRemainKey = Keyword.intern(null, "submatch-remain");
        ApplyVar = RT.var("clojure.core", "apply");
        MapVar = RT.var("clojure.core", "map");
        HashSetVar = RT.var("clojure.core", "hash-set");
    }

    public CollectIds() {
    }

    public override object invoke(object c) {
        return ((clojure.lang.IFn)ApplyVar.getRawRoot())
            .invoke(HashSetVar.getRawRoot(), (object)((clojure.lang.IFn)MapVar.getRawRoot()).invoke((object)IdKey, (object)((clojure.lang.IFn)(object)SubmatchRemainKey).invoke(c)));
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Tests whether an entry's card id is in Collection. With a set this is membership; an entry
/// lacking :card or :id tests nil.
/// </summary>
public class CardIdContained : AFunction {
    internal static Keyword CardKey;
    internal static Keyword IdKey;
    internal static global::clojure.lang.Var ContainsVar;
    internal object Collection;

    static CardIdContained() {
        CardKey = Keyword.intern(null, "card");
        IdKey = Keyword.intern(null, "id");
        ContainsVar = RT.var("clojure.core", "contains?");
    }

    public CardIdContained() {
    }

    public override object invoke(object c) {
        return ((clojure.lang.IFn)ContainsVar.getRawRoot())
            .invoke(Collection, ((clojure.lang.IFn)(object)IdKey).invoke(((clojure.lang.IFn)(object)CardKey).invoke(c)));
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}

public class MoveGroupingPipeline : AFunction {
    internal static Keyword StartLineKey;
    internal static Keyword SourceSpanKey;
    internal static Keyword EndColumnKey;
    internal static Keyword ColumnKey;
    internal static Keyword CardsTypeKey;
    internal static Keyword RareCardKey;
    internal static Keyword CardKey;
    internal static Keyword LineKey;
    internal static Keyword IdKey;
    internal static Keyword SubmatchRemainKey;
    internal static Keyword EndLineKey;
    internal static Keyword StartColumnKey;
    internal static Keyword MatchKey;
    internal static global::clojure.lang.Var KeyVar;
    internal static global::clojure.lang.Var GroupByVar;
    internal static global::clojure.lang.Var NthVar;
    internal static global::clojure.lang.Var SortByVar;
    internal static global::clojure.lang.Var IntersectionVar;
    internal static global::clojure.lang.Var ContainsVar;
    internal static global::clojure.lang.Var MustAddVar;
    internal static global::clojure.lang.Var NotEmptyVar;
    internal static global::clojure.lang.Var MoveContainsRareVar;
    internal static global::clojure.lang.Var ApplyVar;
    internal static global::clojure.lang.Var GreaterThanVar;
    internal static global::clojure.lang.Var PartialVar;
    internal static global::clojure.lang.Var MoveWithSubmatchVar;
    internal static global::clojure.lang.Var SomeNotNullVar;
    internal static global::clojure.lang.Var RemoveVar;
    internal static global::clojure.lang.Var CompVar;
    internal static global::clojure.lang.Var SeqVar;
    internal static global::clojure.lang.Var MapVar;
    internal static global::clojure.lang.Var FilterVar;
    internal static global::clojure.lang.Var CountVar;
    internal static global::clojure.lang.Var EveryVar;
    internal static global::clojure.lang.Var EmptyVar;
    internal static global::clojure.lang.Var MapcatVar;
    internal static global::clojure.lang.Var HashSetVar;

    static MoveGroupingPipeline() {
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        CardsTypeKey = Keyword.intern(null, "cards-type");
        RareCardKey = Keyword.intern(null, "rare-card?");
        CardKey = Keyword.intern(null, "card");
        LineKey = Keyword.intern(null, "line");
        IdKey = Keyword.intern(null, "id");
        SubmatchRemainKey = Keyword.intern(null, "submatch-remain");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        MatchKey = Keyword.intern(null, "match");
        KeyVar = RT.var("clojure.core", "key");
        GroupByVar = RT.var("clojure.core", "group-by");
        NthVar = RT.var("clojure.core", "nth");
        SortByVar = RT.var("clojure.core", "sort-by");
        IntersectionVar = RT.var("clojure.set", "intersection");
        ContainsVar = RT.var("clojure.core", "contains?");
        MustAddVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "must-add-in-match-moves");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        MoveContainsRareVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-contains-rare-card?");
        ApplyVar = RT.var("clojure.core", "apply");
        GreaterThanVar = RT.var("clojure.core", ">");
        PartialVar = RT.var("clojure.core", "partial");
        MoveWithSubmatchVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-with-submatch-info");
        SomeNotNullVar = RT.var("clojure.core", "some?");
        RemoveVar = RT.var("clojure.core", "remove");
        CompVar = RT.var("clojure.core", "comp");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        FilterVar = RT.var("clojure.core", "filter");
        CountVar = RT.var("clojure.core", "count");
        EveryVar = RT.var("clojure.core", "every?");
        EmptyVar = RT.var("clojure.core", "empty?");
        MapcatVar = RT.var("clojure.core", "mapcat");
        HashSetVar = RT.var("clojure.core", "hash-set");
        MoveCardCountVar = RT.var("nornerio.integrated-client.design.game.card.card-logic", "move-card-count");
    }

    /// <summary>
    /// This has no field initializer, so the assignment in the static constructor above is the one
    /// that stands.
    /// </summary>
    internal static global::clojure.lang.Var MoveCardCountVar;

    public MoveGroupingPipeline() {
    }

    /// <summary>
    /// cards-submatch-and-must-add: the moves larger than the picked entries that the picked cards
    /// begin (those without rare cards only, when avoid-rare? and some exist), and the hand entries
    /// every one of them still needs, by card id: [matches must-add], nil when none matches.
    /// </summary>
    public override object invoke(object pool, object avoidRare, object picked, object moves) {
        // The card maps, not the hand entries, are what move-with-submatch-info checks against
        // each move.
        object pickedCards = ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(CardKey, picked);
        // Groups the moves by move-card-count and keeps the groups whose count is greater than the
        // number of picked entries, then flattens them. For example, with 2 picked entries and
        // moves of counts 2, 3 and 4, only the count-3 and count-4 moves remain. Group order
        // follows the group-by map, while moves inside a group keep their input order.
        object larger = ((clojure.lang.IFn)MapcatVar.getRawRoot()).invoke(new PairSecond(), ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new KeyGreaterThan() { Threshold = RT.count(picked) }, ((clojure.lang.IFn)GroupByVar.getRawRoot()).invoke(MoveCardCountVar.getRawRoot(), moves)));
        // Each remaining move is returned with :submatch-remain added, or as nil when the picked
        // cards do not fit it; the nils are dropped.
        object matches = ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(SomeNotNullVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new MoveSubmatchInfo() { SubmatchInfo = pickedCards }, larger));
        // No move fits, so nil is returned, which differs from a [matches []] result.
        if (((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(matches) == null) {
            return null;
        }
        // The set of card ids of the picked entries, used to take them back out of the pool.
        object pickedIds = ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(HashSetVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(((clojure.lang.IFn)CompVar.getRawRoot()).invoke(IdKey, CardKey), picked));
        // rest is the pool without the picked entries. Any pool entry whose card id equals a
        // picked id is removed as well.
        object rest = ((clojure.lang.IFn)RemoveVar.getRawRoot()).invoke(new CardIdContained() { Collection = pickedIds }, pool);
        // Rare cards are taken from rest only, so a picked rare card never puts a move into the
        // rare group.
        object rareCards = ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(CardKey, ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(RareCardKey, rest));
        // MoveConditionMatch returns true or nil, so the group keys are true and nil, never false.
        object byRare = ((clojure.lang.IFn)GroupByVar.getRawRoot()).invoke(new TargetFunctionCall() { TargetFunction = MoveContainsRareVar.getRawRoot(), card = rareCards }, matches);
        // The nil group holds the matched moves that need none of the rare cards still in hand.
        object common = RT.get(byRare, null);
        object r = avoidRare;
        // Moves that need rare cards are set aside only when avoidRare is truthy and at least one
        // common move exists; otherwise every matched move is used. For example, if every match
        // needs a rare card, all of them are kept.
        object used = (r is bool ? (bool)r : r != null) && ((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(common) != null ? common : matches;
        // must-add-in-match-moves is called as (move, rest) for each move. A nil result, meaning
        // the move cannot be filled from rest, is dropped, while an empty vector is kept.
        object adds = ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(SomeNotNullVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new TargetFunctionCall() { TargetFunction = MustAddVar.getRawRoot(), card = rest }, used));
        // Stays empty when no used move can be filled from rest.
        object mustAdd = PersistentVector.EMPTY;
        if (((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(adds) != null) {
            // Intersects the id sets of all fill results, giving only the card ids that every
            // fillable move needs. For example, fills [e1 e2] and [e2 e3] give the id of e2. A
            // single fill's set is returned as is, and any empty fill makes the intersection
            // empty.
            object ids = ((clojure.lang.IFn)ApplyVar.getRawRoot()).invoke(IntersectionVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(new EntryIdSet(), adds));
            // mustAdd becomes a lazy seq of card ids, not entries, in rest order, with one id for
            // each rest entry whose id is in the set.
            mustAdd = ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(((clojure.lang.IFn)CompVar.getRawRoot()).invoke(IdKey, CardKey), ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke(new CardIdContained() { Collection = ids }, rest));
        }
        // The moves returned still carry the :submatch-remain that move-with-submatch-info added.
        return RT.vector(used, mustAdd);
    }

    public override bool HasArity(int c) {
        if (c != 4) {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Used by MoveGroupingPipeline to turn each move's fill result into a set it can intersect.
/// </summary>
public class EntryIdSet : AFunction {
    internal static Keyword CardKey;
    internal static Keyword IdKey;
    internal static global::clojure.lang.Var ApplyVar;
    internal static global::clojure.lang.Var MapVar;
    internal static global::clojure.lang.Var CompVar;
    internal static global::clojure.lang.Var HashSetVar;

    static EntryIdSet() {
        CardKey = Keyword.intern(null, "card");
        IdKey = Keyword.intern(null, "id");
        ApplyVar = RT.var("clojure.core", "apply");
        MapVar = RT.var("clojure.core", "map");
        CompVar = RT.var("clojure.core", "comp");
        HashSetVar = RT.var("clojure.core", "hash-set");
    }

    public EntryIdSet() {
    }

    /// <summary>
    /// Set of the card ids of hand entries ({:card {:id ...}}).
    /// </summary>
    public override object invoke(object entries) {
        // Duplicate ids collapse, an entry without :card or :id adds nil, and an empty or nil list
        // gives an empty set.
        return ((clojure.lang.IFn)ApplyVar.getRawRoot())
            .invoke(HashSetVar.getRawRoot(), ((clojure.lang.IFn)MapVar.getRawRoot()).invoke(((clojure.lang.IFn)CompVar.getRawRoot()).invoke(IdKey, CardKey), entries));
    }

    public override bool HasArity(int c) {
        if (c != 1) {
            return false;
        }

        return true;
    }
}
