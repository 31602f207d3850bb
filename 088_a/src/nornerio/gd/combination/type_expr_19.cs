/*
 * Registers the :connected-triples method of the verify-cards-types multimethod and defines its
 * handler, ConnectedTriplesRule. The handler asks cards-simple-info for a summary of the hand and
 * reads its grouping and point fields. It accepts only six cards in exactly two normal groups with
 * no have-king? flag, where every normal group passes HasAtMostThreeCards and the max and min
 * points differ by one. On a match it folds the normal groups into a replacement list and returns
 * a one-element vector holding the gen-type result; otherwise it returns nil.
 */
using System;
using clojure.lang;
using Magic;

namespace nornerio.gd.combination
{
public static class type_expr_19
{
    /// <summary>
    /// Must run after verify-cards-types is bound to a MultiFn, because its raw root is cast to
    /// MultiFn and the cast fails otherwise; addMethod then sends the :connected-triples dispatch
    /// value to a new ConnectedTriplesRule.
    /// </summary>
    public static void eval()
    {

        ((MultiFn)(RT.var("nornerio.gd.combination.type","verify-cards-types").getRawRoot())).addMethod(Keyword.intern(null,"connected-triples"), new ConnectedTriplesRule());
    }
}
}

public class ConnectedTriplesRule : AFunction
{

    #region Vars

    internal static readonly Keyword NormalGroupKey = Keyword.intern(null, "normal-group");
    internal static readonly Keyword StartLineKey = Keyword.intern(null, "start-line");
    internal static readonly Keyword SourceSpanKey = Keyword.intern(null, "source-span");
    internal static readonly Keyword GroupCntKey = Keyword.intern(null, "group-cnt");
    internal static readonly Keyword MaxPointKey = Keyword.intern(null, "max-point");
    internal static readonly Keyword HaveKingKey = Keyword.intern(null, "have-king?");
    internal static readonly Keyword UniversalKey = Keyword.intern(null, "universal");
    internal static readonly Keyword EndColumnKey = Keyword.intern(null, "end-column");
    internal static readonly Keyword NormalKey = Keyword.intern(null, "normal");
    internal static readonly Keyword ColumnKey = Keyword.intern(null, "column");
    internal static readonly Keyword MinPointKey = Keyword.intern(null, "min-point");
    internal static readonly Keyword LineKey = Keyword.intern(null, "line");
    internal static readonly Keyword ConnectedTriplesKey = Keyword.intern(null, "connected-triples");
    internal static readonly Keyword EndLineKey = Keyword.intern(null, "end-line");
    internal static readonly Keyword StartColumnKey = Keyword.intern(null, "start-column");
    internal static readonly Var EqualsFn = RT.var("clojure.core", "=");
    internal static readonly Var GenType = RT.var("nornerio.gd.combination.type", "gen-type");
    internal static readonly Var EveryFn = RT.var("clojure.core", "every?");
    internal static readonly Var MinusFn = RT.var("clojure.core", "-");
    internal static readonly Var CountFn = RT.var("clojure.core", "count");
    internal static readonly Var NotFn = RT.var("clojure.core", "not");
    internal static readonly Var NthFn = RT.var("clojure.core", "nth");
    internal static readonly Var IsSeqFn = RT.var("clojure.core", "seq?");
    internal static readonly Var ConcatFn = RT.var("clojure.core", "concat");
    internal static readonly Var ReduceFn = RT.var("clojure.core", "reduce");
    internal static readonly Var GenReplaceCards = RT.var("nornerio.gd.combination.type", "gen-replace-cards");
    internal static readonly Var CardsSimpleInfo = RT.var("nornerio.gd.combination.type", "cards-simple-info");
    internal static readonly Var SecondFn = RT.var("clojure.core", "second");
    internal static readonly Var FirstFn = RT.var("clojure.core", "first");
    internal static readonly Var SeqFn = RT.var("clojure.core", "seq");


    #endregion

    #region C# constructor

    public ConnectedTriplesRule()
    {
        
    }

    #endregion

    #region Invoke methods

    /// <summary>
    /// Takes the dispatch value, which the body never reads, plus the cards and m; m goes to
    /// cards-simple-info together with true. Returns either a one-element vector or nil.
    /// </summary>
    public override Object invoke(Object dispatch_value, Object cards, Object m)
    {
        Object simple_info = ((IFn)(CardsSimpleInfo.getRawRoot())).invoke(cards, m, Constants.True);
        Object is_seq = ((IFn)(IsSeqFn.getRawRoot())).invoke(simple_info);
        // A seq result is read as alternating keys and values and rebuilt as a hash map, as
        // Clojure map destructuring does; any other value is read with RT.get directly.
        Object info = ((is_seq is bool ? (bool)is_seq : is_seq != null) ? PersistentHashMap.create((ISeq)((IFn)(SeqFn.getRawRoot())).invoke((ISeq)simple_info)) : simple_info);
        Object universal = RT.get(info, UniversalKey);
        Object normal = RT.get(info, NormalKey);
        Object normal_group = RT.get(info, NormalGroupKey);
        Object group_cnt = RT.get(info, GroupCntKey);
        Object max_point = RT.get(info, MaxPointKey);
        Object min_point = RT.get(info, MinPointKey);
        Object have_king = RT.get(info, HaveKingKey);
        // RT.count gives an int that is widened for the comparison with 6L, so a five- or
        // seven-card hand fails here before any group logic runs.
        bool six_cards = 6L == RT.count(cards);
        Object matched;
        if (!six_cards)
        {
            matched = Constants.False;
        }
        else
        {
            Object two_groups = ((IFn)(EqualsFn.getRawRoot())).invoke(group_cnt, 2L);
            if (!(two_groups is bool ? (bool)two_groups : two_groups != null))
            {
                // Keeps the falsy result of = itself instead of Constants.False; only its
                // truthiness is tested below.
                matched = two_groups;
            }
            else if (have_king is bool ? (bool)have_king : have_king != null)
            {
                matched = Constants.False;
            }
            else
            {
                Object all_short = ((IFn)(EveryFn.getRawRoot())).invoke(new HasAtMostThreeCards(), normal_group);
                bool groups_short = all_short is bool ? (bool)all_short : all_short != null;
                if (groups_short)
                {
                    // The two groups must be adjacent points: max-point 8 and min-point 7 give 8 -
                    // 7 = 1 and match, while 7 and 9 give 2 and do not.
                    matched = ((IFn)(EqualsFn.getRawRoot())).invoke(((IFn)(MinusFn.getRawRoot())).invoke(max_point, min_point), 1L);
                }
                else
                {
                    matched = Constants.False;
                }
            }
        }
        APersistentVector result;
        if (matched is bool ? (bool)matched : matched != null)
        {
            // Reduces over normal_group starting from an empty vector, so an empty normal_group
            // leaves []; the metadata map only records a source position on the reducing function.
            Object res_replaced = ((IFn)(ReduceFn.getRawRoot())).invoke(((IObj)new AppendReplaceByCount()).withMeta((IPersistentMap)RT.mapUniqueKeys(LineKey, 197, ColumnKey, 36, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 197, StartColumnKey, 36, EndLineKey, 201, EndColumnKey, 44))), PersistentVector.EMPTY, normal_group);
            result = (APersistentVector)RT.vector(((IFn)(GenType.getRawRoot())).invoke(ConnectedTriplesKey, cards, universal, normal, res_replaced));
        }
        else
        {
            // Null is returned for every non-matching hand.
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Reports only arity 3, matching invoke(dispatch_value, cards, m).
    /// </summary>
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
