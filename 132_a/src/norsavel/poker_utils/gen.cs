/*
 * Implements the card-picking helpers of norsavel.poker-utils.gen as Clojure function objects and
 * binds them to their vars. Each AFunction subclass resolves the vars it calls once, in its static
 * constructor, but reads their roots on every call, so the gen_expr classes that bind those vars
 * only need to run before the functions are invoked, not before the types load.
 * assign-cards-by-str splits a spec string into codes, turns each code into a {:suit :num} map and
 * reduces those maps over a [picked remaining-deck] pair. assign-cards-by-strategy is a
 * multimethod keyed on a strategy's type; gen_expr_14 creates it, and gen_expr_15 and gen_expr_16
 * cast its root to MultiFn to add the :cat and :rand methods, so they must run after it. :cat
 * chains sub-strategies over a shrinking deck, while :rand picks one sub-strategy by weight and
 * gives it the whole deck.
 */
using System;
using System.Text.RegularExpressions;
using clojure.lang;
using KeywordNS = clojure.lang.Keyword;
using ListNS = clojure.lang.PersistentList;
using MultiFnNS = clojure.lang.MultiFn;
using VarNS = clojure.lang.Var;
using VectorNS = clojure.lang.PersistentVector;

/// <summary>
/// Bound to norm-type-map, it lets a strategy written as a bare keyword be read like a map. For
/// example, :cat becomes {:type :cat}, while {:type :rand :strategies [...]} is returned as is.
/// </summary>
public class NormTypeMapFn : clojure.lang.AFunction
{

    /// <summary>
    /// Runs once, before the type is first used. RT.var interns each var by namespace and name, so
    /// this works even when the var is not yet bound; only calling it requires a root.
    /// </summary>
    static NormTypeMapFn()
    {
        TypeKeyword = KeywordNS.intern(null, "type");
        NotVar = RT.var("clojure.core", "not");
        KeywordPredicateVar = RT.var("clojure.core", "keyword?");
    }


    /// <summary>
    /// keyword? is called through its var root and gives back an object, so the result is tested
    /// with Clojure truthiness: anything but nil and false counts as true.
    /// </summary>
    public override object invoke(object x)
    {
        object isKeyword = ((IFn)KeywordPredicateVar.getRawRoot()).invoke(x);

        // Only keywords are wrapped; maps, seqs and nil pass through unchanged.
        if (!(isKeyword is Boolean ? (Boolean)isKeyword : isKeyword != null))
        {
            return x;
        }
        else
        {
            // Builds a one-entry map whose only key is :type. For example, :rand becomes {:type
            // :rand}.
            return RT.mapUniqueKeys(new object[] { TypeKeyword, x });
        }
    }


    /// <summary>
    /// HasArity lets callers probe arity without invoking. It mirrors the single one-argument
    /// invoke override, so any other count reports false.
    /// </summary>
    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }

    private static KeywordNS TypeKeyword;

    private static VarNS NotVar;

    /// <summary>
    /// Only the var is cached, not its value, so a later rebinding of keyword? is still seen on the
    /// next call.
    /// </summary>
    private static VarNS KeywordPredicateVar;
}

namespace norsavel.poker_utils
{
    public static class gen_expr_8
    {

        public static void eval()
        {
            // RT.var finds or creates both the namespace and the var, so this lookup succeeds even
            // on a first load.
            VarNS normTypeMapVar = RT.var("norsavel.poker-utils.gen", "norm-type-map");
            // Binding the root replaces any previous function in place, so callers holding the var
            // see the new one.
            normTypeMapVar.bindRoot((NormTypeMapFn)new NormTypeMapFn());
            // Supplies arglists and doc for tooling. setMeta replaces the var's earlier metadata
            // map instead of merging into it.
            normTypeMapVar.setMeta(RT.mapUniqueKeys(new object[]
            {
                KeywordNS.intern(null, "arglists"), ListNS.create(new object[] { RT.vector(new object[] { Symbol.intern(null, "x") })}), KeywordNS.intern(null, "doc"), "\u786e\u4fdd {:type type} \u7684\u7b80\u5199 type \u88ab\u5c55\u5f00\u4e3a\u524d\u8005\u3002", KeywordNS.intern(null, "source-span"), RT.mapUniqueKeys(new object[]
                {
                    KeywordNS.intern(null, "start-line"), 81, KeywordNS.intern(null, "start-column"), 2, KeywordNS.intern(null, "end-line"), 84, KeywordNS.intern(null, "end-column"), 37
                }), KeywordNS.intern(null, "column"), 2, KeywordNS.intern(null, "line"), 81, KeywordNS.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
            }));
        }
    }
}

/// <summary>
/// Bound to map-type and used for dispatch in assign-cards-by-strategy. :cat yields :cat, {:type
/// :rand} yields :rand, and a map without :type yields nil.
/// </summary>
public class MapTypeFn : clojure.lang.AFunction
{

    static MapTypeFn()
    {
        TypeKeyword = KeywordNS.intern(null, "type");
        KeywordPredicateVar = RT.var("clojure.core", "keyword?");
    }


    public override object invoke(object x)
    {
        object isKeyword = ((IFn)KeywordPredicateVar.getRawRoot()).invoke(x);

        // A keyword is treated as a shorthand type and returned as is; anything else yields its
        // :type value, or nil for a map without one.
        return (isKeyword is Boolean ? (Boolean)isKeyword : isKeyword != null) ? x : TypeKeyword.invoke(x);
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }

    private static KeywordNS TypeKeyword;

    private static VarNS KeywordPredicateVar;
}

namespace norsavel.poker_utils
{

    public static class gen_expr_9
    {

        public static void eval()
        {
            // Same pattern as norm-type-map. StrategyTypeDispatchFn reads map-type's root on every
            // dispatch, so it picks up whatever this binding installs.
            VarNS mapTypeVar = RT.var("norsavel.poker-utils.gen", "map-type");
            mapTypeVar.bindRoot((MapTypeFn)new MapTypeFn());
            mapTypeVar.setMeta(RT.mapUniqueKeys(new object[]
            {
                KeywordNS.intern(null, "arglists"), ListNS.create(new object[] { RT.vector(new object[] { Symbol.intern(null, "x") })}), KeywordNS.intern(null, "doc"), "\u8fd4\u56de {:type type} \u7684 type\uff0c\u8003\u8651\u524d\u8005\u7684\u7b80\u5199 type\u3002", KeywordNS.intern(null, "source-span"), RT.mapUniqueKeys(new object[]
                {
                    KeywordNS.intern(null, "start-line"), 86, KeywordNS.intern(null, "start-column"), 2, KeywordNS.intern(null, "end-line"), 89, KeywordNS.intern(null, "end-column"), 33
                }), KeywordNS.intern(null, "column"), 2, KeywordNS.intern(null, "line"), 86, KeywordNS.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
            }));
        }
    }
}

/// <summary>
/// Compares cards on :suit and :num alone, so other keys such as an id are ignored. Two maps that
/// both lack :suit count as the same suit, because (= nil nil) is true, and then only :num decides.
/// </summary>
public class SuitNumEqFn : clojure.lang.AFunction
{

    static SuitNumEqFn()
    {
        SuitKeyword = KeywordNS.intern(null, "suit");
        NumKeyword = KeywordNS.intern(null, "num");
        EqVar = RT.var("clojure.core", "=");
    }


    public override object invoke(object card1, object card2)
    {
        // Num is compared only when suits are equal; otherwise the suit comparison result, false,
        // is returned directly.
        object suitsEqual = ((IFn)EqVar.getRawRoot()).invoke(SuitKeyword.invoke(card1), SuitKeyword.invoke(card2));

        return (suitsEqual is Boolean ? (Boolean)suitsEqual : suitsEqual != null) ? ((IFn)EqVar.getRawRoot()).invoke(NumKeyword.invoke(card1), NumKeyword.invoke(card2)) : suitsEqual;
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    private static KeywordNS SuitKeyword;

    private static KeywordNS NumKeyword;

    private static VarNS EqVar;
}

namespace norsavel.poker_utils
{

    public static class gen_expr_10 {

        public static void eval()
        {
            // PickMatchingCardFn and AssignCardsByStrFn reach this function through the var, so it
            // must be bound before assign-cards-by-str runs.
            VarNS suitNumEqVar = RT.var("norsavel.poker-utils.gen", "suit-num-eq?");
            suitNumEqVar.bindRoot((SuitNumEqFn)new SuitNumEqFn());
            suitNumEqVar.setMeta(RT.mapUniqueKeys(new object[]
            {
                KeywordNS.intern(null, "arglists"), ListNS.create(new object[] { RT.vector(new object[] { Symbol.intern(null, "card1"), Symbol.intern(null, "card2") })}), KeywordNS.intern(null, "doc"), "\u5224\u65ad\u4e24\u5f20\u724c\u7684 suit \u548c num \u662f\u5426\u76f8\u7b49\u3002", KeywordNS.intern(null, "source-span"), RT.mapUniqueKeys(new object[]
                {
                    KeywordNS.intern(null, "start-line"), 93, KeywordNS.intern(null, "start-column"), 2, KeywordNS.intern(null, "end-line"), 96, KeywordNS.intern(null, "end-column"), 71
                }), KeywordNS.intern(null, "column"), 2, KeywordNS.intern(null, "line"), 93, KeywordNS.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
            }));
        }
    }

    public static class gen_expr_11
    {

        public static void eval()
        {
            return;
        }
    }
}

/// <summary>
/// This is the reducing step of assign-cards-by-str. It takes a [picked deck] pair and one parsed
/// spec card, and returns a new pair with at most one card moved from the deck to the picked list.
/// </summary>
public class PickMatchingCardFn : clojure.lang.AFunction
{

    static PickMatchingCardFn()
    {
        EqVar = RT.var("clojure.core", "=");
        NthVar = RT.var("clojure.core", "nth");
        FilterVar = RT.var("clojure.core", "filter");
        SuitNumEqVar = RT.var("norsavel.poker-utils.gen", "suit-num-eq?");
        PartialVar = RT.var("clojure.core", "partial");
        ConjVar = RT.var("clojure.core", "conj");
        FirstVar = RT.var("clojure.core", "first");
        RemoveVar = RT.var("clojure.core", "remove");
    }


    public override object invoke(object state, object f)
    {
        return this.invokeTyped(state, f);
    }


    public virtual APersistentVector invokeTyped(object state, object f)
    {
        // The incoming pair is never modified, since Clojure collections are persistent; every
        // step builds a fresh two-element vector.
        object pair = state;
        // State is a [picked-cards remaining-deck] pair; the picked side is a vector, so conj
        // appends and the spec order is kept.
        object card_or_str = ((IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
        object deck = ((IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
        // Lookup matches on suit and num only, so a spec card matches a deck card that carries
        // further keys; the first match in deck order wins.
        object f_card = ((IFn)FirstVar.getRawRoot()).invoke(((IFn)FilterVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(SuitNumEqVar.getRawRoot(), f), deck));
        APersistentVector result;

        // A card already taken by an earlier code no longer matches, so a repeated code or one
        // absent from the deck is skipped and leaves the accumulator and deck unchanged.
        if (!(f_card is Boolean ? (Boolean)f_card : f_card != null))
        {
            // Handing back the incoming picked list and deck lets the reduce go on with the next
            // code as if this one were absent.
            result = (APersistentVector)RT.vector(new object[]
            {
                card_or_str, deck
            });
        }
        else
        {
            object card = f_card;

            // Removal is by full equality with the found card, so every deck entry equal to it
            // goes, not just the first; a card map carrying extra keys is kept whole in the picked
            // list.
            result = (APersistentVector)RT.vector(new object[]
            {
                ((IFn)ConjVar.getRawRoot()).invoke(card_or_str, card), ((IFn)RemoveVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(EqVar.getRawRoot(), card), deck)
            });
        }

        // Worked numbers: with two decks and no card ids, the same card map appears twice in the
        // deck. Picking it adds one card to picked but removes both copies, so the deck shrinks by
        // two.
        return result;
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    private static VarNS EqVar;

    private static VarNS NthVar;

    private static VarNS FilterVar;

    /// <summary>
    /// Holds the var rather than its function, so suit-num-eq? is looked up at call time through
    /// partial.
    /// </summary>
    private static VarNS SuitNumEqVar;

    private static VarNS PartialVar;

    private static VarNS ConjVar;

    private static VarNS FirstVar;

    private static VarNS RemoveVar;
}

/// <summary>
/// Turns one code into a {:suit :num} map that PickMatchingCardFn can match against. It is mapped
/// over the result of clojure.string/split, so each code arriving here is a string.
/// </summary>
public class CardFromVectorFn : clojure.lang.AFunction
{

    static CardFromVectorFn()
    {
        SuitKeyword = KeywordNS.intern(null, "suit");
        NumKeyword = KeywordNS.intern(null, "num");
        NthVar = RT.var("clojure.core", "nth");
        ToKeywordVar = RT.var("norsavel.poker-utils.card", "to-keyword");
    }


    /// <summary>
    /// nth is given a nil default, so an empty or one-element code yields nil parts instead of an
    /// index error. For a string code, the elements nth reads are its characters.
    /// </summary>
    public virtual APersistentMap invokeTyped(object code)
    {
        object parts = code;
        // A code is read by position: element 0 is the suit, element 1 the num, each passed
        // through to-keyword; a shorter code gives nil for the missing part rather than throwing.
        object suit = ((IFn)NthVar.getRawRoot()).invoke(parts, 0L, null);
        object num = ((IFn)NthVar.getRawRoot()).invoke(parts, 1L, null);

        // Both parts go through card/to-keyword, including a nil part, so the map's values are
        // whatever that function returns for each input.
        return (APersistentMap)RT.mapUniqueKeys(new object[]
        {
            SuitKeyword, ((IFn)ToKeywordVar.getRawRoot()).invoke(suit), NumKeyword, ((IFn)ToKeywordVar.getRawRoot()).invoke(num)
        });
    }


    public override object invoke(object code)
    {
        return this.invokeTyped(code);
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }

    private static KeywordNS SuitKeyword;

    private static KeywordNS NumKeyword;

    private static VarNS NthVar;

    private static VarNS ToKeywordVar;
}

/// <summary>
/// Bound to assign-cards-by-str. Given a spec string and a deck, it returns [picked remaining],
/// where picked holds the matched deck cards in spec order and remaining is the deck without them.
/// </summary>
public class AssignCardsByStrFn : clojure.lang.AFunction
{

    static AssignCardsByStrFn()
    {
        SuitKeyword = KeywordNS.intern(null, "suit");
        NumKeyword = KeywordNS.intern(null, "num");
        StartLineKeyword = KeywordNS.intern(null, "start-line");
        SourceSpanKeyword = KeywordNS.intern(null, "source-span");
        EndColumnKeyword = KeywordNS.intern(null, "end-column");
        ColumnKeyword = KeywordNS.intern(null, "column");
        LineKeyword = KeywordNS.intern(null, "line");
        EndLineKeyword = KeywordNS.intern(null, "end-line");
        StartColumnKeyword = KeywordNS.intern(null, "start-column");
        EqVar = RT.var("clojure.core", "=");
        NthVar = RT.var("clojure.core", "nth");
        FilterVar = RT.var("clojure.core", "filter");
        ToKeywordVar = RT.var("norsavel.poker-utils.card", "to-keyword");
        SuitNumEqVar = RT.var("norsavel.poker-utils.gen", "suit-num-eq?");
        MapVar = RT.var("clojure.core", "map");
        ReduceVar = RT.var("clojure.core", "reduce");
        PartialVar = RT.var("clojure.core", "partial");
        ConjVar = RT.var("clojure.core", "conj");
        SplitVar = RT.var("clojure.string", "split");
        FirstVar = RT.var("clojure.core", "first");
        RemoveVar = RT.var("clojure.core", "remove");
    }


    /// <summary>
    /// The first argument is the spec string and the second any seqable of card maps. Because the
    /// split uses a one-space Regex, two adjacent spaces produce an empty code between them. The
    /// metadata attached with withMeta takes no part in the computation.
    /// </summary>
    public override object invoke(object f, object deck)
    {
        // Reduces over the parsed codes starting from [[] deck]; each step moves at most one card.
        // With spec "s 1 h 13" split on single spaces, the codes are "s", "1", "h", "13", each
        // taken as one card code.
        return ((IFn)ReduceVar.getRawRoot()).invoke((new PickMatchingCardFn() as IObj).withMeta(RT.mapUniqueKeys(new object[]
        {
            LineKeyword, 115, ColumnKeyword, 10, SourceSpanKeyword, RT.mapUniqueKeys(new object[]
            {
                StartLineKeyword, 115, StartColumnKeyword, 10, EndLineKeyword, 118, EndColumnKeyword, 32
            })
        })), RT.vector(new object[]
        {
            VectorNS.EMPTY, deck
        }), ((IFn)MapVar.getRawRoot()).invoke((new CardFromVectorFn() as IObj).withMeta(RT.mapUniqueKeys(new object[]
        {
            LineKeyword, 112, ColumnKeyword, 10, SourceSpanKeyword, RT.mapUniqueKeys(new object[]
            {
                StartLineKeyword, 112, StartColumnKeyword, 10, EndLineKeyword, 113, EndColumnKeyword, 69
            })
        })), ((IFn)SplitVar.getRawRoot()).invoke(f, new Regex(" "))));
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    private static KeywordNS SuitKeyword;

    private static KeywordNS NumKeyword;

    private static KeywordNS StartLineKeyword;

    private static KeywordNS SourceSpanKeyword;

    private static KeywordNS EndColumnKeyword;

    private static KeywordNS ColumnKeyword;

    private static KeywordNS LineKeyword;

    private static KeywordNS EndLineKeyword;

    private static KeywordNS StartColumnKeyword;

    private static VarNS EqVar;

    private static VarNS NthVar;

    private static VarNS FilterVar;

    private static VarNS ToKeywordVar;

    private static VarNS SuitNumEqVar;

    private static VarNS MapVar;

    private static VarNS ReduceVar;

    private static VarNS PartialVar;

    private static VarNS ConjVar;

    /// <summary>
    /// clojure.string/split is reached through its var, so clojure.string must be loaded; otherwise
    /// the var has no root and the call fails.
    /// </summary>
    private static VarNS SplitVar;

    private static VarNS FirstVar;

    private static VarNS RemoveVar;
}

namespace norsavel.poker_utils
{

    public static class gen_expr_12
    {

        public static void eval()
        {
            // The binding's arglists are [assign-str deck], which is the same argument order that
            // invoke(f, deck) expects.
            VarNS assignCardsByStrVar = RT.var("norsavel.poker-utils.gen", "assign-cards-by-str");
            assignCardsByStrVar.bindRoot((AssignCardsByStrFn)new AssignCardsByStrFn());
            assignCardsByStrVar.setMeta(RT.mapUniqueKeys(new object[]
            {
                KeywordNS.intern(null, "arglists"), ListNS.create(new object[] { RT.vector(new object[] { Symbol.intern(null, "assign-str"), Symbol.intern(null, "deck") })}), KeywordNS.intern(null, "doc"), "\u6309\u7167\u505a\u724c\u5b57\u7b26\u4e32\u505a\u724c\u3002\n  \u8f93\u5165\u505a\u724c\u5b57\u7b26\u4e32\u548c\u724c\u7ec4\uff0c\u8fd4\u56de\u505a\u724c\u5b57\u7b26\u4e32\u9009\u4e2d\u7684\u724c\u548c\u5269\u4f59\u7684\u724c\u7ec4\u3002", KeywordNS.intern(null, "source-span"), RT.mapUniqueKeys(new object[]
                {
                    KeywordNS.intern(null, "start-line"), 106, KeywordNS.intern(null, "start-column"), 2, KeywordNS.intern(null, "end-line"), 119, KeywordNS.intern(null, "end-column"), 21
                }), KeywordNS.intern(null, "column"), 2, KeywordNS.intern(null, "line"), 106, KeywordNS.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
            }));
        }
    }

    public static class gen_expr_13
    {

        public static void eval()
        {
            return;
        }
    }
}

/// <summary>
/// This is the dispatch function of the assign-cards-by-strategy multimethod. Every call passes a
/// strategy and a deck, and only the strategy decides which method runs.
/// </summary>
public class StrategyTypeDispatchFn : clojure.lang.AFunction
{

    static StrategyTypeDispatchFn()
    {
        MapTypeVar = RT.var("norsavel.poker-utils.gen", "map-type");
    }


    /// <summary>
    /// Dispatch value is the strategy's type: the keyword itself or its :type entry; the deck is
    /// ignored for dispatch.
    /// </summary>
    public override object invoke(object opts, object _deck)
    {
        // Worked cases: :cat dispatches to :cat, and {:type :rand :strategies [...]} to :rand. A
        // map without :type dispatches on nil, for which MultiFn uses a nil method if one exists,
        // then the :default method, and otherwise throws.
        return ((IFn)MapTypeVar.getRawRoot()).invoke(opts);
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Resolved once; map-type's current root is read on each dispatch.
    /// </summary>
    private static VarNS MapTypeVar;
}

namespace norsavel.poker_utils
{

    public static class gen_expr_14
    {

        public static void eval()
        {
            // RT.var interns the var, so the lookup works on a first load as well. hasRoot below
            // tells a freshly interned var apart from a reload.
            VarNS strategyVar = RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy");
            strategyVar.setMeta(RT.mapUniqueKeys(new object[]
            {
                KeywordNS.intern(null, "doc"), "\u6309\u7167\u7b56\u7565\u505a\u724c\uff0c\u8fd4\u56de\u9009\u4e2d\u7684\u724c\u548c\u5269\u4f59\u7684\u724c\u3002", KeywordNS.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
            }));
            // Metadata is set before the binding check so the doc is present even when an existing
            // multimethod is kept.
            VarNS existing = strategyVar;
            bool bound = existing.hasRoot();
            VarNS boundVar;

            // The multimethod is created only if the var is not already bound to a MultiFn, so
            // reloading keeps methods registered by :cat, :rand and others.
            if (!(bound ? ((IDeref)existing).deref() is MultiFnNS : bound))
            {
                // RT.var returns the interned instance for this name, so this is the same var that
                // was checked above.
                boundVar = RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy");
                // Dispatch uses :default as the fallback value and the global hierarchy, so
                // keyword derivations via derive apply.
                boundVar.bindRoot(new MultiFnNS("assign-cards-by-strategy", (clojure.lang.IFn)(new StrategyTypeDispatchFn() as IObj).withMeta(RT.mapUniqueKeys(new object[]
                {
                    KeywordNS.intern(null, "line"), 132, KeywordNS.intern(null, "column"), 4, KeywordNS.intern(null, "source-span"), RT.mapUniqueKeys(new object[]
                    {
                        KeywordNS.intern(null, "start-line"), 132, KeywordNS.intern(null, "start-column"), 4, KeywordNS.intern(null, "end-line"), 132, KeywordNS.intern(null, "end-column"), 36
                    })
                })), KeywordNS.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
                boundVar.setMeta(RT.mapUniqueKeys(new object[]
                {
                    KeywordNS.intern(null, "doc"), "\u6309\u7167\u7b56\u7565\u505a\u724c\uff0c\u8fd4\u56de\u9009\u4e2d\u7684\u724c\u548c\u5269\u4f59\u7684\u724c\u3002", KeywordNS.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
                }));
            }
            else
            {
                boundVar = null;
            }
        }
    }
}

/// <summary>
/// This is the reducing step of the :cat strategy. It runs one sub-strategy on the cards still
/// unassigned and appends whatever that sub-strategy picked.
/// </summary>
public class AssignCatPartFn : clojure.lang.AFunction
{

    static AssignCatPartFn()
    {
        NthVar = RT.var("clojure.core", "nth");
        ConcatVar = RT.var("clojure.core", "concat");
        AssignByStrategyVar = RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy");
    }


    public override object invoke(object state, object strategy)
    {
        return this.invokeTyped(state, strategy);
    }


    /// <summary>
    /// The recursion goes through the multimethod var, so a sub-strategy may itself be :cat or
    /// :rand and can nest to any depth.
    /// </summary>
    public virtual APersistentVector invokeTyped(object state, object strategy)
    {
        object pair = state;
        // Here the pair is [assigned-so-far remaining-deck]; the first slot is the accumulated
        // picked cards despite its local name.
        object deck = ((IFn)NthVar.getRawRoot()).invoke(pair, 0L, null);
        object not_assigned_cards = ((IFn)NthVar.getRawRoot()).invoke(pair, 1L, null);
        // Each strategy sees only the cards left by the ones before it, so strategy order decides
        // which one gets a contested card.
        object x = ((IFn)AssignByStrategyVar.getRawRoot()).invoke(strategy, not_assigned_cards);
        // Every method must return a [picked remaining] pair, since positions 0 and 1 are read
        // here. A nil result makes both parts nil, so the strategies after it receive a nil deck.
        object assigned = ((IFn)NthVar.getRawRoot()).invoke(x, 0L, null);
        object remaining_cards = ((IFn)NthVar.getRawRoot()).invoke(x, 1L, null);

        // concat keeps earlier strategies' cards first; the result is a lazy seq, not a vector.
        return (APersistentVector)RT.vector(new object[]
        {
            ((IFn)ConcatVar.getRawRoot()).invoke(deck, assigned), remaining_cards
        });
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    private static VarNS NthVar;

    private static VarNS ConcatVar;

    /// <summary>
    /// Points at the multimethod var itself, so methods added after this type is initialized are
    /// still found.
    /// </summary>
    private static VarNS AssignByStrategyVar;
}

/// <summary>
/// Method for :cat. Worked example: with strategies [A B] on deck D, A picks P1 from D and leaves
/// D1, then B picks P2 from D1 and leaves D2. The result is [(concat P1 P2) D2].
/// </summary>
public class CatStrategyFn : clojure.lang.AFunction
{

    static CatStrategyFn()
    {
        StartLineKeyword = KeywordNS.intern(null, "start-line");
        SourceSpanKeyword = KeywordNS.intern(null, "source-span");
        EndColumnKeyword = KeywordNS.intern(null, "end-column");
        ColumnKeyword = KeywordNS.intern(null, "column");
        StrategiesKeyword = KeywordNS.intern(null, "strategies");
        LineKeyword = KeywordNS.intern(null, "line");
        EndLineKeyword = KeywordNS.intern(null, "end-line");
        StartColumnKeyword = KeywordNS.intern(null, "start-column");
        NormTypeMapVar = RT.var("norsavel.poker-utils.gen", "norm-type-map");
        NthVar = RT.var("clojure.core", "nth");
        SeqPredVar = RT.var("clojure.core", "seq?");
        ConcatVar = RT.var("clojure.core", "concat");
        ReduceVar = RT.var("clojure.core", "reduce");
        AssignByStrategyVar = RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy");
        SeqVar = RT.var("clojure.core", "seq");
    }


    /// <summary>
    /// Strategies run left to right from [[] deck]; an empty or missing :strategies list returns
    /// [[] deck] unchanged.
    /// </summary>
    public override object invoke(object opts, object deck)
    {
        // A bare keyword such as :cat becomes {:type :cat}, and then has no :strategies, so
        // nothing is picked.
        object normalized = ((IFn)NormTypeMapVar.getRawRoot()).invoke(opts);
        // seq? is true for lists and lazy seqs but false for maps and vectors, so only a seq is
        // turned into a map.
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(normalized);
        // A seq of key/value pairs (keyword-args style) is turned into a map before :strategies is
        // read; a plain map passes through.
        object optsMap = (isSeq is Boolean ? (Boolean)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(normalized)) : normalized;
        // Each entry is handed to the multimethod as it stands, so entries may be bare keywords or
        // maps with :type.
        object strategies = RT.get(optsMap, StrategiesKeyword);

        // With no strategies, the picked part stays the empty vector; after any step it becomes a
        // seq.
        return ((IFn)ReduceVar.getRawRoot()).invoke((new AssignCatPartFn() as IObj).withMeta(RT.mapUniqueKeys(new object[]
        {
            LineKeyword, 139, ColumnKeyword, 12, SourceSpanKeyword, RT.mapUniqueKeys(new object[]
            {
                StartLineKeyword, 139, StartColumnKeyword, 12, EndLineKeyword, 141, EndColumnKeyword, 56
            })
        })), RT.vector(new object[]
        {
            VectorNS.EMPTY, deck
        }), strategies);
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    private static KeywordNS StartLineKeyword;

    private static KeywordNS SourceSpanKeyword;

    private static KeywordNS EndColumnKeyword;

    private static KeywordNS ColumnKeyword;

    private static KeywordNS StrategiesKeyword;

    private static KeywordNS LineKeyword;

    private static KeywordNS EndLineKeyword;

    private static KeywordNS StartColumnKeyword;

    private static VarNS NormTypeMapVar;

    private static VarNS NthVar;

    private static VarNS SeqPredVar;

    private static VarNS ConcatVar;

    private static VarNS ReduceVar;

    private static VarNS AssignByStrategyVar;

    private static VarNS SeqVar;
}

namespace norsavel.poker_utils
{

    public static class gen_expr_15
    {

        /// <summary>
        /// The cast to MultiFn needs gen_expr_14 to have bound the var first. addMethod replaces
        /// any :cat method registered earlier.
        /// </summary>
        public static void eval()
        {
            ((MultiFnNS)RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy").getRawRoot()).addMethod(KeywordNS.intern(null, "cat"), (clojure.lang.IFn)new CatStrategyFn());
        }
    }
}

/// <summary>
/// Expands one :rand entry into as many copies as its weight. A uniform pick over the concatenated
/// copies is then a weighted pick.
/// </summary>
public class WeightedRepeatFn : clojure.lang.AFunction
{

    static WeightedRepeatFn()
    {
        // The key is namespaced, so a plain :weight key in a strategy is ignored.
        WeightKeyword = KeywordNS.intern("rand", "weight");
        RepeatVar = RT.var("clojure.core", "repeat");
        SeqPredVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }


    /// <summary>
    /// A bare keyword is neither a seq nor a map, so RT.get falls back to the default weight of 1
    /// and the keyword itself is repeated once.
    /// </summary>
    public override object invoke(object strategy)
    {
        object input = strategy;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(input);
        object strategyMap = (isSeq is Boolean ? (Boolean)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(input)) : input;
        // The :rand/weight key is namespaced; a strategy without it counts once. Weight 3 puts
        // three copies in the pool; weight 0 or below puts none.
        object w = RT.get(strategyMap, WeightKeyword, 1L);

        // The strategy map itself is repeated, so a seq-form strategy reaches dispatch as a map.
        return ((IFn)RepeatVar.getRawRoot()).invoke(w, strategyMap);
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 1:
                return true;
            default:
                return false;
        }
    }

    private static KeywordNS WeightKeyword;

    private static VarNS RepeatVar;

    private static VarNS SeqPredVar;

    private static VarNS SeqVar;
}

/// <summary>
/// Method for :rand. It chooses one entry of :strategies at random, weighted by :rand/weight, and
/// delegates the whole deck to that entry.
/// </summary>
public class RandStrategyFn : clojure.lang.AFunction
{

    static RandStrategyFn()
    {
        StartLineKeyword = KeywordNS.intern(null, "start-line");
        WeightKeyword = KeywordNS.intern("rand", "weight");
        SourceSpanKeyword = KeywordNS.intern(null, "source-span");
        EndColumnKeyword = KeywordNS.intern(null, "end-column");
        ColumnKeyword = KeywordNS.intern(null, "column");
        StrategiesKeyword = KeywordNS.intern(null, "strategies");
        LineKeyword = KeywordNS.intern(null, "line");
        EndLineKeyword = KeywordNS.intern(null, "end-line");
        StartColumnKeyword = KeywordNS.intern(null, "start-column");
        MapcatVar = RT.var("clojure.core", "mapcat");
        RepeatVar = RT.var("clojure.core", "repeat");
        NormTypeMapVar = RT.var("norsavel.poker-utils.gen", "norm-type-map");
        SeqPredVar = RT.var("clojure.core", "seq?");
        RandNthVar = RT.var("clojure.core", "rand-nth");
        AssignByStrategyVar = RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy");
        SeqVar = RT.var("clojure.core", "seq");
    }


    public override object invoke(object opts, object deck)
    {
        // Normalization is the same as in CatStrategyFn, so a bare :rand with no options reads a
        // nil :strategies.
        object normalized = ((IFn)NormTypeMapVar.getRawRoot()).invoke(opts);
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(normalized);
        object optsMap = (isSeq is Boolean ? (Boolean)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(normalized)) : normalized;
        // mapcat expands the entries in order. For example, with [{:type :cat :rand/weight 2} and
        // a bare keyword entry], the pool is two copies of the first map followed by the keyword
        // once.
        object strategies = RT.get(optsMap, StrategiesKeyword);
        // rand-nth over the weighted pool: weights 1 and 3 give the second strategy a 3 in 4
        // chance. An empty pool, from no strategies or all weights zero, makes rand-nth throw.
        object selected_strategy = ((IFn)RandNthVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke((new WeightedRepeatFn() as IObj).withMeta(RT.mapUniqueKeys(new object[]
        {
            LineKeyword, 149, ColumnKeyword, 25, SourceSpanKeyword, RT.mapUniqueKeys(new object[]
            {
                StartLineKeyword, 149, StartColumnKeyword, 25, EndLineKeyword, 150, EndColumnKeyword, 51
            })
        })), strategies));

        // Only the chosen strategy runs, on the full deck; its [picked remaining] pair is returned
        // unchanged.
        return ((IFn)AssignByStrategyVar.getRawRoot()).invoke(selected_strategy, deck);
    }


    public override bool HasArity(int arity)
    {
        switch (arity)
        {
            case 2:
                return true;
            default:
                return false;
        }
    }

    private static KeywordNS StartLineKeyword;

    private static KeywordNS WeightKeyword;

    private static KeywordNS SourceSpanKeyword;

    private static KeywordNS EndColumnKeyword;

    private static KeywordNS ColumnKeyword;

    private static KeywordNS StrategiesKeyword;

    private static KeywordNS LineKeyword;

    private static KeywordNS EndLineKeyword;

    private static KeywordNS StartColumnKeyword;

    private static VarNS MapcatVar;

    private static VarNS RepeatVar;

    private static VarNS NormTypeMapVar;

    private static VarNS SeqPredVar;

    private static VarNS RandNthVar;

    private static VarNS AssignByStrategyVar;

    private static VarNS SeqVar;
}

namespace norsavel.poker_utils
{

    public static class gen_expr_16
    {

        /// <summary>
        /// Like the :cat registration, this needs the multimethod already bound by gen_expr_14. The
        /// :rand method can select a :cat entry, which then dispatches back through the same var.
        /// </summary>
        public static void eval()
        {
            ((MultiFnNS)RT.var("norsavel.poker-utils.gen", "assign-cards-by-strategy").getRawRoot()).addMethod(KeywordNS.intern(null, "rand"), (clojure.lang.IFn)new RandStrategyFn());
        }
    }
}
