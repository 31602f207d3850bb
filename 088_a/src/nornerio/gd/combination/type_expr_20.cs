/*
 * Registers the :full-house method of verify-cards-types and defines its handler plus helper
 * functions. FullHouseRule summarizes the hand with cards-simple-info and requires five cards, at
 * most two normal groups, and every group holding at most three cards, checked by
 * ShortGroupPredicate; it then orders the groups by size with CardCounter. The pair of group sizes
 * selects which replacement lists to try, and a FullHouseFactory closure turns each list into a
 * candidate by calling gen-type with :full-house. Candidates pass through MixedNumsPredicate and
 * then filter-valid-types, whose result is returned; a non-matching hand returns nil.
 */
using System;
using clojure.lang;
using Magic;

namespace nornerio.gd.combination
{
public static class type_expr_20
{
    /// <summary>
    /// Must run after verify-cards-types is bound to a MultiFn; the cast on its raw root fails
    /// otherwise.
    /// </summary>
    public static void eval()
    {

        ((MultiFn)(RT.var("nornerio.gd.combination.type","verify-cards-types").getRawRoot())).addMethod(Keyword.intern(null,"full-house"), new FullHouseRule());
    }
}
}

public class FullHouseRule : AFunction
{

    #region Vars

    internal static readonly Keyword SuitKey = Keyword.intern(null, "suit");
    internal static readonly Keyword FullHouseKey = Keyword.intern(null, "full-house");
    internal static readonly Keyword NumKey = Keyword.intern(null, "num");
    internal static readonly Keyword NormalGroupKey = Keyword.intern(null, "normal-group");
    internal static readonly Keyword StartLineKey = Keyword.intern(null, "start-line");
    internal static readonly Keyword SourceSpanKey = Keyword.intern(null, "source-span");
    internal static readonly Keyword GroupCntKey = Keyword.intern(null, "group-cnt");
    internal static readonly Keyword UniversalKey = Keyword.intern(null, "universal");
    internal static readonly Keyword AsCardsKey = Keyword.intern(null, "as-cards");
    internal static readonly Keyword EndColumnKey = Keyword.intern(null, "end-column");
    internal static readonly Keyword NormalKey = Keyword.intern(null, "normal");
    internal static readonly Keyword ColumnKey = Keyword.intern(null, "column");
    internal static readonly Keyword JKey = Keyword.intern(null, "j");
    internal static readonly Keyword LineKey = Keyword.intern(null, "line");
    internal static readonly Keyword EndLineKey = Keyword.intern(null, "end-line");
    internal static readonly Keyword StartColumnKey = Keyword.intern(null, "start-column");
    internal static readonly Var EqualsFn = RT.var("clojure.core", "=");
    internal static readonly Var SetFn = RT.var("clojure.core", "set");
    internal static readonly Var GenType = RT.var("nornerio.gd.combination.type", "gen-type");
    internal static readonly Var StrFn = RT.var("clojure.core", "str");
    internal static readonly Var SortByFn = RT.var("clojure.core", "sort-by");
    internal static readonly Var EveryFn = RT.var("clojure.core", "every?");
    internal static readonly Var CompareFn = RT.var("clojure.core", "compare");
    internal static readonly Var CountFn = RT.var("clojure.core", "count");
    internal static readonly Var NthFn = RT.var("clojure.core", "nth");
    internal static readonly Var FilterFn = RT.var("clojure.core", "filter");
    internal static readonly Var ValsFn = RT.var("clojure.core", "vals");
    internal static readonly Var IsSeqFn = RT.var("clojure.core", "seq?");
    internal static readonly Var MapFn = RT.var("clojure.core", "map");
    internal static readonly Var ConcatFn = RT.var("clojure.core", "concat");
    internal static readonly Var GenReplaceCards = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
    internal static readonly Var CardsSimpleInfo = RT.var("nornerio.gd.combination.type", "cards-simple-info");
    internal static readonly Var ReverseFn = RT.var("clojure.core", "reverse");
    internal static readonly Var SecondFn = RT.var("clojure.core", "second");
    internal static readonly Var FilterValidTypes = RT.var("nornerio.gd.combination.type", "filter-valid-types");
    internal static readonly Var FirstFn = RT.var("clojure.core", "first");
    internal static readonly Var SeqFn = RT.var("clojure.core", "seq");
    internal static readonly Var NotEqFn = RT.var("clojure.core", "not=");


    #endregion

    #region C# constructor

    public FullHouseRule()
    {
        
    }

    #endregion

    #region Invoke methods

    public override Object invoke(Object dispatch_value, Object cards, Object m)
    {
        // Unlike the connected-triples handler, this one calls cards-simple-info with false as its
        // third argument.
        Object simple_info = ((IFn)(CardsSimpleInfo.getRawRoot())).invoke(cards, m, Constants.False);
        Object is_seq = ((IFn)(IsSeqFn.getRawRoot())).invoke(simple_info);
        // A seq summary is read as alternating keys and values and rebuilt as a hash map before
        // the fields are pulled out.
        Object info = ((is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqFn.getRawRoot())).invoke((ISeq)simple_info)) : simple_info);
        Object universal = RT.get(info, UniversalKey);
        Object normal = RT.get(info, NormalKey);
        Object normal_group = RT.get(info, NormalGroupKey);
        Object group_cnt = RT.get(info, GroupCntKey);
        bool five_cards = 5L == RT.count(cards);
        bool matched;
        if (!five_cards)
        {
            matched = false;
        }
        else if (!Numbers.lte(group_cnt, 2L))
        {
            matched = false;
        }
        else
        {
            // normal-group is walked as a sequence of entries, and each entry must hold at most
            // three cards, so a group of four rules the hand out.
            Object all_short = ((IFn)(EveryFn.getRawRoot())).invoke(new ShortGroupPredicate(), normal_group);
            matched = all_short is bool ? (bool)all_short : all_short != null;
        }
        if (!matched)
        {
            return null;
        }
        // Sorts the groups by card count ascending and then reverses the order, so the largest
        // group comes first; groups of sizes 2 and 3 end up ordered as [3-card group, 2-card
        // group].
        Object sorted_groups = ((IFn)(ReverseFn.getRawRoot())).invoke(((IFn)(SortByFn.getRawRoot())).invoke(new CardCounter(), CompareFn.getRawRoot(), ((IFn)(ValsFn.getRawRoot())).invoke(normal_group)));
        // nth with a null default makes a missing second group nil, whose count is 0; this is how
        // the [3 0] case arises when there is only one group.
        Object s1_group = ((IFn)(NthFn.getRawRoot())).invoke(sorted_groups, 0L, null);
        Object s2_group = ((IFn)(NthFn.getRawRoot())).invoke(sorted_groups, 1L, null);
        // Each flag is set when the group's first card has :suit :j; a flagged group is not used
        // as a replacement base below.
        Object first_is_king = ((IFn)(EqualsFn.getRawRoot())).invoke(JKey, ((IFn)SuitKey).invoke(((IFn)(FirstFn.getRawRoot())).invoke(s1_group)));
        Object second_is_king = ((IFn)(EqualsFn.getRawRoot())).invoke(JKey, ((IFn)SuitKey).invoke(((IFn)(FirstFn.getRawRoot())).invoke(s2_group)));
        Object group_counts = RT.vector(RT.count(s1_group), RT.count(s2_group));
        // The factory closes over cards, universal and normal, so each branch only supplies the
        // replacement list; withMeta only attaches a source position.
        IFn generator = (IFn)((IObj)new FullHouseFactory
        {
            cards = cards,
            universal = universal,
            normal = normal
        }).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 216, ColumnKey, 24, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 216, StartColumnKey, 24, EndLineKey, 216, EndColumnKey, 103)));
        bool first_king = first_is_king is bool ? (bool)first_is_king : first_is_king != null;
        bool second_king = second_is_king is bool ? (bool)second_is_king : second_is_king != null;
        Object new_bases;
        // Two pairs: each pair gets one replaced card, giving up to two candidates; a slot becomes
        // nil when that pair's first card has suit :j.
        if (Util.equiv(group_counts, RT.vector(2L, 2L)))
        {
            new_bases = RT.vector(
                first_king ? null : generator.invoke(((IFn)(GenReplaceCards.getRawRoot())).invoke(((IFn)(FirstFn.getRawRoot())).invoke(s1_group), 1L)),
                second_king ? null : generator.invoke(((IFn)(GenReplaceCards.getRawRoot())).invoke(((IFn)(FirstFn.getRawRoot())).invoke(s2_group), 1L)));
        }
        else if (Util.equiv(group_counts, RT.vector(3L, 1L)))
        {
            // Three plus one: gen-replace-cards gets the single's first card and the universal
            // count, for example 2 when there are two universal cards; the slot is nil when the
            // single has suit :j.
            Object only_base = second_king ? null : generator.invoke(((IFn)(GenReplaceCards.getRawRoot())).invoke(((IFn)(FirstFn.getRawRoot())).invoke(s2_group), RT.count(universal)));
            new_bases = RT.vector(only_base);
        }
        else if (Util.equiv(group_counts, RT.vector(3L, 2L)))
        {
            // Three plus two needs no replacement, so the only candidate gets an empty list.
            new_bases = RT.vector(generator.invoke(PersistentVector.EMPTY));
        }
        else if (Util.equiv(group_counts, RT.vector(3L, 0L)))
        {
            // Three with no second group: the first universal card and the universal count are
            // handed to gen-replace-cards to build the missing part.
            new_bases = RT.vector(generator.invoke(((IFn)(GenReplaceCards.getRawRoot())).invoke(((IFn)(FirstFn.getRawRoot())).invoke(universal), RT.count(universal))));
        }
        else if (Util.equiv(group_counts, RT.vector(2L, 1L)))
        {
            // Two plus one yields two candidates: one replacement for each group, dropped if
            // either group has suit :j, or two replacements for the single, dropped if the single
            // has suit :j.
            new_bases = RT.vector(
                (first_king || second_king) ? null : generator.invoke(((IFn)(ConcatFn.getRawRoot())).invoke(((IFn)(GenReplaceCards.getRawRoot())).invoke(((IFn)(FirstFn.getRawRoot())).invoke(s1_group), 1L), ((IFn)(GenReplaceCards.getRawRoot())).invoke(((IFn)(FirstFn.getRawRoot())).invoke(s2_group), 1L))),
                second_king ? null : generator.invoke(((IFn)(GenReplaceCards.getRawRoot())).invoke(((IFn)(FirstFn.getRawRoot())).invoke(s2_group), 2L)));
        }
        else
        {
            // Any other size pair throws ArgumentException with the size vector in its message,
            // like an unmatched Clojure case; examples are [1 1], or [0 0] for an empty
            // normal-group.
            throw new ArgumentException((string)((IFn)(StrFn.getRawRoot())).invoke("No matching clause: ", group_counts));
        }
        // MixedNumsPredicate drops candidates whose :as-cards all share one :num. A nil candidate
        // has no :as-cards, so it gives an empty num set of count 0 and is passed on to
        // filter-valid-types.
        return ((IFn)(FilterValidTypes.getRawRoot())).invoke(((IFn)(FilterFn.getRawRoot())).invoke(new MixedNumsPredicate(), new_bases));
    }

    public override bool HasArity(int i)
    {
        if (i != 3L)
        {
            return false;
        }
        return true;
    }

    #endregion
}

/// <summary>
/// Applied to each normal-group entry by every?; second takes the entry's value, and the entry
/// passes when that value holds at most three items.
/// </summary>
public class ShortGroupPredicate : AFunction, Function<bool, Object>
{

    #region Vars

    internal static readonly Var CountFn = RT.var("clojure.core", "count");
    internal static readonly Var SecondFn = RT.var("clojure.core", "second");


    #endregion

    #region C# constructor

    public ShortGroupPredicate()
    {
        
    }

    #endregion

    #region Invoke methods

    public Boolean invokeTyped(Object normal)
    {
        // Example: a value with 3 cards gives 3 <= 3 and passes; one with 4 cards fails.
        return Numbers.lte((long)RT.count(((IFn)(SecondFn.getRawRoot())).invoke(normal)), 3L);
    }

    public override Object invoke(Object normal)
    {
        var ret = invokeTyped(normal);
        return ret ? Constants.True : Constants.False;
    }

    public override bool HasArity(int i)
    {
        if (i != 1L)
        {
            return false;
        }
        return true;
    }

    #endregion
}

/// <summary>
/// Keeps a candidate unless every card in its :as-cards has the same :num: nums 7,7,7,9,9 form a
/// set of 2 and pass, while 7,7,7,7,7 form a set of 1 and fail.
/// </summary>
public class MixedNumsPredicate : AFunction, Function<bool, Object>
{

    #region Vars

    internal static readonly Keyword NumKey = Keyword.intern(null, "num");
    internal static readonly Keyword AsCardsKey = Keyword.intern(null, "as-cards");
    internal static readonly Var SetFn = RT.var("clojure.core", "set");
    internal static readonly Var CountFn = RT.var("clojure.core", "count");
    internal static readonly Var MapFn = RT.var("clojure.core", "map");
    internal static readonly Var NotEqFn = RT.var("clojure.core", "not=");


    #endregion

    #region C# constructor

    public MixedNumsPredicate()
    {
        
    }

    #endregion

    #region Invoke methods

    public Boolean invokeTyped(Object group)
    {
        return !(1L == RT.count(((IFn)(SetFn.getRawRoot())).invoke(((IFn)(MapFn.getRawRoot())).invoke(NumKey, ((IFn)AsCardsKey).invoke(group)))));
    }

    public override Object invoke(Object group)
    {
        var ret = invokeTyped(group);
        return ret ? Constants.True : Constants.False;
    }

    public override bool HasArity(int i)
    {
        if (i != 1L)
        {
            return false;
        }
        return true;
    }

    #endregion
}

/// <summary>
/// Serves as the sort key for sort-by in FullHouseRule: the number of items in a group, returned as
/// a boxed int.
/// </summary>
public class CardCounter : AFunction, Function<int, Object>
{

    #region Vars

    internal static readonly Var CountFn = RT.var("clojure.core", "count");

    #endregion

    #region C# constructor

    public CardCounter()
    {
        
    }

    #endregion

    #region Invoke methods

    public int invokeTyped(Object j)
    {
        return RT.count(j);
    }

    public override Object invoke(Object j)
    {
        return invokeTyped(j);
    }

    public override bool HasArity(int i)
    {
        if (i != 1L)
        {
            return false;
        }
        return true;
    }

    #endregion
}

/// <summary>
/// A new closure is built on each FullHouseRule call, with its fields set through the object
/// initializer before withMeta; invoke(i) passes them, together with :full-house and replacement
/// list i, to gen-type.
/// </summary>
public class FullHouseFactory : AFunction
{

    #region Vars

    internal static readonly Keyword FullHouseKey = Keyword.intern(null, "full-house");
    internal static readonly Var GenTypeVar = RT.var("nornerio.gd.combination.type", "gen-type");

    internal object cards;
    internal object universal;
    internal object normal;

    #endregion

    #region C# constructor

    public FullHouseFactory()
    {
        
    }

    #endregion

    #region Invoke methods

    public override Object invoke(Object i)
    {
        return ((IFn)(GenTypeVar.getRawRoot())).invoke(FullHouseKey, cards, universal, normal, i);
    }

    public override bool HasArity(int i)
    {
        if (i != 1L)
        {
            return false;
        }
        return true;
    }

    #endregion
}
