/*
 * Holds the small function objects that the type matchers map over card lists or condition
 * entries. The card helpers narrow a card to :num and :suit before calling gen-match. The pair
 * helpers turn [num cards] entries or single cards into maps with :filter-conds and sometimes
 * :replace-conds, which PairConditionsReader later hands to gen-match. Objects that carry a field
 * (MatchCondition, Hand, suit, TargetSuit) get it from the caller after construction, and it must
 * be set before they are invoked.
 */
using clojure.lang;

/// <summary>
/// Makes a plain single match from one card, with no replacement conditions.
/// </summary>
public class SuitNumSingleSelector : clojure.lang.AFunction
{
    internal static Keyword SuitKey = Keyword.intern(null, "suit");
    internal static Keyword NumKey = Keyword.intern(null, "num");
    internal static Keyword SingleKey = Keyword.intern(null, "single");
    internal static Var SelectKeysVar = RT.var("clojure.core", "select-keys");
    internal static Var GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");

    public override object invoke(object card)
    {
        // select-keys keeps only :num and :suit, so no other card key reaches gen-match. A key the
        // card lacks is simply absent from the result.
        object selected = ((IFn)SelectKeysVar.getRawRoot()).invoke(card, RT.vector(NumKey, SuitKey));
        return ((IFn)GenMatchVar.getRawRoot()).invoke(SingleKey, RT.vector(selected));
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Like SuitNumSingleSelector, but adds one replacement that pairs MatchCondition with the card's
/// num and suit. The caller sets MatchCondition before mapping.
/// </summary>
public class SingleMatchBuilder : clojure.lang.AFunction
{
    internal static Keyword SuitKey = Keyword.intern(null, "suit");
    internal static Keyword NumKey = Keyword.intern(null, "num");
    internal static Keyword SingleKey = Keyword.intern(null, "single");
    internal static Var SelectKeysVar = RT.var("clojure.core", "select-keys");
    internal static Var GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
    internal object MatchCondition;

    public override object invoke(object card)
    {
        object selected = ((IFn)SelectKeysVar.getRawRoot()).invoke(card, RT.vector(NumKey, SuitKey));
        // gen-match gets three arguments here: the type, the one-card filter vector, and a vector
        // holding one [condition card] pair.
        return ((IFn)GenMatchVar.getRawRoot()).invoke(
            SingleKey,
            RT.vector(selected),
            RT.vector(RT.vector(MatchCondition, selected)));
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Turns one condition map into a :pair match. The map may arrive as a seq of key/value pairs and
/// is handled as the options are elsewhere. A missing :replace-conds is passed on as nil.
/// </summary>
public class PairConditionsReader : clojure.lang.AFunction
{
    internal static Keyword PairKey = Keyword.intern(null, "pair");
    internal static Keyword FilterConditionsKey = Keyword.intern(null, "filter-conds");
    internal static Keyword ReplaceConditionsKey = Keyword.intern(null, "replace-conds");
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    internal static Var GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
    internal static Var SeqVar = RT.var("clojure.core", "seq");

    public override object invoke(object conditions)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(conditions);
        object conditionMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)conditions))
            : conditions;
        object filterConditions = RT.get(conditionMap, FilterConditionsKey);
        object replaceConditions = RT.get(conditionMap, ReplaceConditionsKey);
        return ((IFn)GenMatchVar.getRawRoot()).invoke(PairKey, filterConditions, replaceConditions);
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

public class PairNumFilterBuilder : clojure.lang.AFunction
{
    internal static Keyword NumKey = Keyword.intern(null, "num");
    internal static Keyword FilterConditionsKey = Keyword.intern(null, "filter-conds");
    internal static Var NthVar = RT.var("clojure.core", "nth");

    public clojure.lang.APersistentMap invokeTyped(object entry)
    {
        // The entry is read as [num cards]; if a position is missing, nth's default returns nil
        // instead of throwing.
        object num = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object cards = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        // Only num shapes the result: two identical {:num n} filter slots and no :replace-conds
        // key.
        return (APersistentMap)RT.mapUniqueKeys(
            FilterConditionsKey, RT.vector(RT.mapUniqueKeys(NumKey, num), RT.mapUniqueKeys(NumKey, num)));
    }
    public override object invoke(object entry)
    {
        return invokeTyped(entry);
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Filter predicate for [num cards] entries: true when the cards collection holds at least two
/// elements.
/// </summary>
public class PairCountCheck : clojure.lang.AFunction, Magic.Function<bool, object>
{
    internal static Var CountVar = RT.var("clojure.core", "count");
    internal static Var NthVar = RT.var("clojure.core", "nth");

    public bool invokeTyped(object entry)
    {
        object num = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object cards = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        // RT.count of nil is 0, so an entry without cards fails the check. Exactly two cards pass,
        // since the comparison is greater-or-equal.
        return Numbers.gte((long)RT.count(cards), 2L);
    }
    public override object invoke(object entry)
    {
        // Boxes the typed result into the library's true and false constants for callers that use
        // the untyped invoke.
        return invokeTyped(entry) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// For one card, builds a pair condition whose first slot is MatchCondition and whose second slot
/// requires the card's num. It also records one replacement pairing MatchCondition with that num.
/// For example, a card with :num 9 gives {:filter-conds [U {:num 9}] :replace-conds [[U {:num
/// 9}]]}.
/// </summary>
public class PairReplaceBuilder : clojure.lang.AFunction
{
    internal static Keyword NumKey = Keyword.intern(null, "num");
    internal static Keyword FilterConditionsKey = Keyword.intern(null, "filter-conds");
    internal static Keyword ReplaceConditionsKey = Keyword.intern(null, "replace-conds");
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal object MatchCondition;

    public clojure.lang.APersistentMap invokeTyped(object card)
    {
        // The card may be a seq of key/value pairs, converted the same way as options.
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(card);
        object cardMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)card))
            : card;
        object num = RT.get(cardMap, NumKey);
        return (APersistentMap)RT.mapUniqueKeys(
            FilterConditionsKey, RT.vector(MatchCondition, RT.mapUniqueKeys(NumKey, num)),
            ReplaceConditionsKey, RT.vector(RT.vector(MatchCondition, RT.mapUniqueKeys(NumKey, num))));
    }
    public override object invoke(object card)
    {
        return invokeTyped(card);
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Called once per bomb size by mapcat, with that size as its argument. Hand must be set before
/// mapping.
/// </summary>
public class BombConnectMatcher : clojure.lang.AFunction
{
    internal static Keyword BombKey = Keyword.intern(null, "bomb");
    internal static Var FindConnectsVar = RT.var("nornerio.gd.combination.type", "find-connects");
    internal object Hand;

    public override object invoke(object size)
    {
        return ((IFn)FindConnectsVar.getRawRoot()).invoke(Hand, BombKey, 1L, size);
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// True when a card's :suit equals the stored suit. Calling the keyword on a card without :suit
/// gives nil, so such a card matches only when the stored suit is nil.
/// </summary>
public class SuitEqualityPredicate : clojure.lang.AFunction
{
    internal static Keyword SuitKey = Keyword.intern(null, "suit");
    internal static Var EqualsVar = RT.var("clojure.core", "=");
    internal object suit;

    public override object invoke(object card)
    {
        return ((IFn)EqualsVar.getRawRoot()).invoke(suit, ((IFn)SuitKey).invoke(card));
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Returns the card unchanged when the whole card equals TargetSuit; otherwise it returns a copy
/// with :suit set to the stored suit via assoc.
/// </summary>
public class SuitReplacer : clojure.lang.AFunction
{
    internal static Keyword SuitKey = Keyword.intern(null, "suit");
    internal static Var EqualsVar = RT.var("clojure.core", "=");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    internal object TargetSuit;
    internal object suit;

    public override object invoke(object card)
    {
        object same = ((IFn)EqualsVar.getRawRoot()).invoke(card, TargetSuit);
        if (same is bool ? (bool)same : same != null)
        {
            return card;
        }
        return ((IFn)AssocVar.getRawRoot()).invoke(card, SuitKey, suit);
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Maps an entry [first card] to a new two-element vector whose card has :suit set to the stored
/// suit. Any element past the second position is dropped, so [k c x] becomes [k c'].
/// </summary>
public class SuitAssocVectorMapper : clojure.lang.AFunction
{
    internal static Keyword SuitKey = Keyword.intern(null, "suit");
    internal static Var NthVar = RT.var("clojure.core", "nth");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    internal object suit;

    public clojure.lang.APersistentVector invokeTyped(object entry)
    {
        object first = ((IFn)NthVar.getRawRoot()).invoke(entry, 0L, null);
        object card = ((IFn)NthVar.getRawRoot()).invoke(entry, 1L, null);
        return (APersistentVector)RT.vector(first, ((IFn)AssocVar.getRawRoot()).invoke(card, SuitKey, suit));
    }
    public override object invoke(object entry)
    {
        return invokeTyped(entry);
    }
    public override bool HasArity(int i)
    {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
