/*
 * Loads the nornerio.eqw.ending namespace one step at a time. Initialize first enters the
 * namespace and loads its libraries, then runs numbered steps that bind, declare or annotate its
 * vars in a fixed order. The shown steps bind bonus-nums-info and the private append-chong-guan,
 * and only declare calc-chong-guan. bonus-nums-info is a small tree of function objects:
 * BonusNumsCollector captures the state's main suit and a card-rank finder, NumGroupBuilder
 * handles one number, and ChiefViceClassifier, NumMatcher and FirstItemMapper act as its filter
 * and grouping keys. Every function object reads its clojure.core and nornerio.eqw.core vars
 * through getRawRoot when called, so those namespaces must already be loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using clojure.lang;

/// <summary>
/// Holds the whole load sequence of the namespace. Calling Initialize again repeats every step: the
/// vars are bound again, and the namespace name is conj-ed onto the loaded-libs set a second time,
/// where it is already present.
/// </summary>
public static class EndingLoader
{
    public static void Initialize()
    {
        // This step must run first. It switches to nornerio.ending, sets its doc, loads its
        // dependencies and records it as loaded. Every later step defines vars in that namespace.
        nornerio.eqw_expr_2.eval();
        // The remaining steps run in numeric order. This one binds bonus-nums-info, which later
        // steps can then use.
        nornerio.eqw.ending_expr_1.eval();
        nornerio.eqw.ending_expr_2.eval();
        // Binds the private append-chong-guan.
        nornerio.eqw.ending_expr_3.eval();
        // Gives calc-chong-guan a var and marks it declared, without binding a root.
        nornerio.eqw.ending_expr_4.eval();
        nornerio.eqw.ending_expr_5.eval();
        nornerio.eqw.ending_expr_6.eval();
        nornerio.eqw.ending_expr_7.eval();
        nornerio.eqw.ending_expr_8.eval();
        nornerio.eqw.ending_expr_9.eval();
        nornerio.eqw.ending_expr_10.eval();
        nornerio.eqw.ending_expr_11.eval();
        nornerio.eqw.ending_expr_12.eval();
        nornerio.eqw.ending_expr_13.eval();
        nornerio.eqw.ending_expr_14.eval();
        nornerio.eqw.ending_expr_15.eval();
        nornerio.eqw.ending_expr_16.eval();
        nornerio.eqw.ending_expr_17.eval();
        nornerio.eqw.ending_expr_18.eval();
        nornerio.eqw.ending_expr_19.eval();
        nornerio.eqw.ending_expr_20.eval();
        nornerio.eqw.ending_expr_21.eval();
        nornerio.eqw.ending_expr_22.eval();
        nornerio.eqw.ending_expr_23.eval();
        nornerio.eqw.ending_expr_24.eval();
        nornerio.eqw.ending_expr_25.eval();
        nornerio.eqw.ending_expr_26.eval();
        nornerio.eqw.ending_expr_27.eval();
        nornerio.eqw.ending_expr_28.eval();
        nornerio.eqw.ending_expr_29.eval();
        nornerio.eqw.ending_expr_30.eval();
        nornerio.eqw.ending_expr_31.eval();
        nornerio.eqw.ending_expr_32.eval();
        nornerio.eqw.ending_expr_33.eval();
        nornerio.eqw.ending_expr_34.eval();
        nornerio.eqw.ending_expr_35.eval();
        nornerio.eqw.ending_expr_36.eval();
        nornerio.eqw.ending_expr_37.eval();
        nornerio.eqw.ending_expr_38.eval();
        nornerio.eqw.ending_expr_39.eval();
        nornerio.eqw.ending_expr_40.eval();
        nornerio.eqw.ending_expr_41.eval();
        nornerio.eqw.ending_expr_42.eval();
        nornerio.eqw.ending_expr_43.eval();
        nornerio.eqw.ending_expr_44.eval();
        nornerio.eqw.ending_expr_45.eval();
        nornerio.eqw.ending_expr_46.eval();
        nornerio.eqw.ending_expr_47.eval();
        // Steps 48 and 49 are entered through Register and Initialize instead of eval, so renaming
        // either entry point means changing it here too. They keep their place in the sequence.
        nornerio.eqw.ending_expr_48.Register();
        nornerio.eqw.ending_expr_49.Initialize();
        nornerio.eqw.ending_expr_50.eval();
        nornerio.eqw.ending_expr_51.eval();
        nornerio.eqw.ending_expr_52.eval();
        nornerio.eqw.ending_expr_53.eval();
        nornerio.eqw.ending_expr_54.eval();
        nornerio.eqw.ending_expr_55.eval();
        nornerio.eqw.ending_expr_56.eval();
        nornerio.eqw.ending_expr_57.eval();
        nornerio.eqw.ending_expr_58.eval();
        nornerio.eqw.ending_expr_59.eval();
        nornerio.eqw.ending_expr_60.eval();
        nornerio.eqw.ending_expr_61.eval();
        nornerio.eqw.ending_expr_62.eval();
        nornerio.eqw.ending_expr_63.eval();
        nornerio.eqw.ending_expr_64.eval();
        nornerio.eqw.ending_expr_65.eval();
        nornerio.eqw.ending_expr_66.eval();
        nornerio.eqw.ending_expr_67.eval();
        nornerio.eqw.ending_expr_68.eval();
        nornerio.eqw.ending_expr_69.eval();
        nornerio.eqw.ending_expr_70.eval();
        nornerio.eqw.ending_expr_71.eval();
        nornerio.eqw.ending_expr_72.eval();
        nornerio.eqw.ending_expr_73.eval();
        nornerio.eqw.ending_expr_74.eval();
        nornerio.eqw.ending_expr_75.eval();
        nornerio.eqw.ending_expr_76.eval();
        nornerio.eqw.ending_expr_77.eval();
    }
}

/// <summary>
/// Does the library-loading part of the namespace form: it refers clojure.core into the current
/// namespace, then requires the namespace's dependencies. It assumes the current namespace is
/// already nornerio.eqw.ending, which eqw_expr_2 sets with in-ns just before invoking it. Run under
/// any other current namespace, the core alias and the summary-styles refer would land in that
/// namespace instead.
/// </summary>
public class CoreBootstrap : AFunction
{
    /// <summary>
    /// Resolves refer and require once for the type. invoke reads their roots on each call, so a
    /// later rebinding of either var is picked up.
    /// </summary>
    static CoreBootstrap()
    {
        Var var = RT.var("clojure.core", "refer");
        CoreBootstrap.ReferVar = var;
        Var var2 = RT.var("clojure.core", "require");
        CoreBootstrap.RequireVar = var2;
    }

    public CoreBootstrap()
    {
    }

    public override object invoke()
    {
        // Gives refer and require a fresh thread-binding frame. The finally block pops it even if
        // require throws, so the thread's binding stack stays balanced after a failed load.
        Var.pushThreadBindings((Associative)PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke((object)Symbol.intern(null, "clojure.core"));
            // It requires nornerio.eqw.core under the alias core and refers summary-styles from
            // the styles namespace. Both must load before any var of this namespace is used.
            return ((IFn)RequireVar.getRawRoot()).invoke((object)RT.vector(new object[] { Symbol.intern(null, "nornerio.eqw.core"), Keyword.intern(null, "as"), Symbol.intern(null, "core") }), (object)RT.vector(new object[] { Symbol.intern(null, "nornerio.eqw.ending.styles"), Keyword.intern(null, "refer"), RT.vector(new object[] { Symbol.intern(null, "summary-styles") }) }));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only the zero-argument call exists, matching the single invoke() override. The other
    /// function objects below follow the same pattern for their own arity.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }

    internal static Var ReferVar;

    internal static Var RequireVar;
}

/// <summary>
/// Records nornerio.eqw.ending in clojure.core's *loaded-libs*, the set that require checks to skip
/// libraries already loaded. commute only works inside a transaction, which is why eqw_expr_2 runs
/// this object through LockingTransaction.runInTransaction and does not call it directly.
/// </summary>
public class LoadedLibsRegister : AFunction
{
    static LoadedLibsRegister()
    {
        Var var = RT.var("clojure.core", "deref");
        LoadedLibsRegister.DerefVar = var;
        Var var2 = RT.var("clojure.core", "commute");
        LoadedLibsRegister.CommuteVar = var2;
        Var var3 = RT.var("clojure.core", "conj");
        LoadedLibsRegister.ConjVar = var3;
    }

    public LoadedLibsRegister()
    {
    }

    public override object invoke()
    {
        // Dereferencing the var yields the ref stored in *loaded-libs*, and commute then conj-es
        // the symbol into that ref's set. Symbol equality ignores metadata, so the doc map on the
        // symbol has no effect on membership, and a repeated load leaves the set's contents
        // unchanged.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke((object)RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)((IObj)Symbol.intern(null, "nornerio.eqw.ending")).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "doc"), ":end 阶段及其行内行动实现。\n   正常结束：:declare-bottom → :declare-dig → :declare-score → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   庄家投降：:declare-bottom → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   SDH/EDH 庄家投降（底牌隐藏）：:declare-take-bottom → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   超分提前结束：:declare-early-end → :declare-result [→ :declare-chong-guan]? → :declare-end → nil" })));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }

    internal static Var DerefVar;

    internal static Var CommuteVar;

    internal static Var ConjVar;
}

namespace nornerio
{
    /// <summary>
    /// Carries out the namespace form as the first load step. It enters the namespace, stores its
    /// doc string as namespace metadata, loads the required libraries, and then records the
    /// namespace as loaded.
    /// </summary>
    public static class eqw_expr_2
    {
        public static void eval()
        {
            ((IFn)clojure.lang.RT.var("clojure.core", "in-ns").getRawRoot()).invoke((object)((IObj)Symbol.intern(null, "nornerio.eqw.ending")).withMeta((IPersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { Keyword.intern(null, "doc"), ":end 阶段及其行内行动实现。\n   正常结束：:declare-bottom → :declare-dig → :declare-score → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   庄家投降：:declare-bottom → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   SDH/EDH 庄家投降（底牌隐藏）：:declare-take-bottom → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   超分提前结束：:declare-early-end → :declare-result [→ :declare-chong-guan]? → :declare-end → nil" })));
            // in-ns creates the namespace if it is missing, so find returns it here. resetMeta
            // replaces any earlier namespace metadata with just the doc map, the same one carried
            // by the symbol passed to in-ns.
            Namespace.find((Symbol)((IObj)Symbol.intern(null, "nornerio.eqw.ending")).withMeta((IPersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { Keyword.intern(null, "doc"), ":end 阶段及其行内行动实现。\n   正常结束：:declare-bottom → :declare-dig → :declare-score → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   庄家投降：:declare-bottom → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   SDH/EDH 庄家投降（底牌隐藏）：:declare-take-bottom → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   超分提前结束：:declare-early-end → :declare-result [→ :declare-chong-guan]? → :declare-end → nil" }))).resetMeta((IPersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] { Keyword.intern(null, "doc"), ":end 阶段及其行内行动实现。\n   正常结束：:declare-bottom → :declare-dig → :declare-score → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   庄家投降：:declare-bottom → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   SDH/EDH 庄家投降（底牌隐藏）：:declare-take-bottom → :declare-result [→ :declare-chong-guan]? → :declare-end → nil\n   超分提前结束：:declare-early-end → :declare-result [→ :declare-chong-guan]? → :declare-end → nil" }));
            // Runs while nornerio.eqw.ending is the current namespace, so the core alias and the
            // summary-styles refer are added to it.
            new CoreBootstrap().invoke();
            // The two names differ, so registration always happens here. The test would skip it
            // only if the namespace being loaded were clojure.core itself.
            if (!Symbol.intern(null, "nornerio.eqw.ending").Equals(Symbol.intern(null, "clojure.core")))
            {
                LockingTransaction.runInTransaction(new LoadedLibsRegister());
            }
        }
    }
}

/// <summary>
/// Grouping key for a single card. It returns :chief when the card's :suit is the joker suit :j or
/// equals the captured main suit, and :vice otherwise. Example with MainSuit :heart: {:suit :heart}
/// and {:suit :j} both give :chief, while {:suit :spade} gives :vice.
/// </summary>
public class ChiefViceClassifier : AFunction
{
    static ChiefViceClassifier()
    {
        Keyword keyword = Keyword.intern(null, "suit");
        ChiefViceClassifier.SuitKeyword = keyword;
        Keyword keyword2 = Keyword.intern(null, "vice");
        ChiefViceClassifier.ViceKeyword = keyword2;
        Keyword keyword3 = Keyword.intern(null, "j");
        ChiefViceClassifier.JKeyword = keyword3;
        Keyword keyword4 = Keyword.intern(null, "chief");
        ChiefViceClassifier.ChiefKeyword = keyword4;
        Var var = RT.var("clojure.core", "seq");
        ChiefViceClassifier.SeqVar = var;
        Var var2 = RT.var("clojure.core", "=");
        ChiefViceClassifier.EqualsVar = var2;
        Var var3 = RT.var("clojure.core", "seq?");
        ChiefViceClassifier.SeqPredVar = var3;
    }

    public ChiefViceClassifier()
    {
    }

    /// <summary>
    /// A card given as a seq of key-value items is first turned into a map, the usual
    /// keyword-argument destructuring. A card that is already a map passes through unchanged.
    /// </summary>
    public override Keyword invokeTyped(object card)
    {
        object value = card;
        object boxedBoolean = ((IFn)SeqPredVar.getRawRoot()).invoke(value);
        object m = (boxedBoolean is bool ? (bool)boxedBoolean : boxedBoolean != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)value))
            : value;

        object suit = clojure.lang.RT.get(m, (object)SuitKeyword);
        object isJoker = ((IFn)EqualsVar.getRawRoot()).invoke((object)JKeyword, suit);
        // The joker test short-circuits, so when it holds the main-suit comparison is never made.
        // A card without :suit yields nil, which equals neither :j nor a non-nil main suit, so it
        // falls to :vice. If MainSuit is also nil, nil equals nil and the card counts as :chief.
        object isChief = (isJoker is bool ? (bool)isJoker : isJoker != null)
            ? isJoker
            : ((IFn)EqualsVar.getRawRoot()).invoke(MainSuit, suit);

        return (isChief is bool ? (bool)isChief : isChief != null) ? ChiefKeyword : ViceKeyword;
    }

    public override object invoke(object card)
    {
        return invokeTyped(card);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }

    internal static Keyword SuitKeyword;

    internal static Var SeqVar;

    internal static Keyword ViceKeyword;

    internal static Keyword JKeyword;

    internal static Keyword ChiefKeyword;

    internal static Var EqualsVar;

    internal static Var SeqPredVar;

    /// <summary>
    /// Set by BonusNumsCollector from the state's :main-suit before the classifier is used, and
    /// read on every call.
    /// </summary>
    internal object MainSuit;
}

/// <summary>
/// Filter predicate: true when the card's :num equals the captured num under clojure.core =, not
/// reference equality. A card with no :num yields nil, which matches only when num is nil too.
/// </summary>
public class NumMatcher : AFunction
{
    static NumMatcher()
    {
        Keyword keyword = Keyword.intern(null, "num");
        NumMatcher.NumKeyword = keyword;
        Var var = RT.var("clojure.core", "=");
        NumMatcher.EqualsVar = var;
    }

    public NumMatcher()
    {
    }

    public override object invoke(object card)
    {
        return ((IFn)EqualsVar.getRawRoot()).invoke(this.num, NumKeyword.invoke(card));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }

    internal static Keyword NumKeyword;

    internal static Var EqualsVar;

    /// <summary>
    /// The number being collected. NumGroupBuilder sets it on a fresh matcher for each call.
    /// </summary>
    internal object num;
}

/// <summary>
/// Grouping key for a pair: it applies Mapper to the pair's first card, so the first card alone
/// decides whether the pair is chief or vice. nth with a nil default means an empty pair yields
/// Mapper(nil) instead of throwing.
/// </summary>
public class FirstItemMapper : AFunction
{
    static FirstItemMapper()
    {
        Var var = RT.var("clojure.core", "nth");
        FirstItemMapper.NthVar = var;
    }

    public FirstItemMapper()
    {
    }

    public override object invoke(object group)
    {
        object value = group;
        object first = ((IFn)NthVar.getRawRoot()).invoke(value, 0L, null);
        return ((IFn)Mapper).invoke(first);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }

    internal static Var NthVar;

    internal IObj Mapper;
}

/// <summary>
/// Builds the [num info] vector for one number. into {} then turns that vector into a map entry,
/// with num as the key and {:pairs … :singles …} as the value.
/// </summary>
public class NumGroupBuilder : AFunction
{
    static NumGroupBuilder()
    {
        Keyword keyword = Keyword.intern(null, "num");
        NumGroupBuilder.NumKeyword = keyword;
        Keyword keyword2 = Keyword.intern(null, "start-line");
        NumGroupBuilder.StartLineKeyword = keyword2;
        Keyword keyword3 = Keyword.intern(null, "source-span");
        NumGroupBuilder.SourceSpanKeyword = keyword3;
        Keyword keyword4 = Keyword.intern(null, "singles");
        NumGroupBuilder.SinglesKeyword = keyword4;
        Keyword keyword5 = Keyword.intern(null, "end-column");
        NumGroupBuilder.EndColumnKeyword = keyword5;
        Keyword keyword6 = Keyword.intern(null, "column");
        NumGroupBuilder.ColumnKeyword = keyword6;
        Keyword keyword7 = Keyword.intern(null, "line");
        NumGroupBuilder.LineKeyword = keyword7;
        Keyword keyword8 = Keyword.intern(null, "pairs");
        NumGroupBuilder.PairsKeyword = keyword8;
        Keyword keyword9 = Keyword.intern(null, "end-line");
        NumGroupBuilder.EndLineKeyword = keyword9;
        Keyword keyword10 = Keyword.intern(null, "start-column");
        NumGroupBuilder.StartColumnKeyword = keyword10;
        Keyword keyword11 = Keyword.intern(null, "tractor");
        NumGroupBuilder.TractorKeyword = keyword11;
        Var var = RT.var("clojure.core", "group-by");
        NumGroupBuilder.GroupByVar = var;
        Var var2 = RT.var("clojure.core", "nth");
        NumGroupBuilder.NthVar = var2;
        Var var3 = RT.var("clojure.core", "set");
        NumGroupBuilder.SetVar = var3;
        Var var4 = RT.var("clojure.core", "identity");
        NumGroupBuilder.IdentityVar = var4;
        Var var5 = RT.var("clojure.core", "remove");
        NumGroupBuilder.RemoveVar = var5;
        Var var6 = RT.var("clojure.core", "filter");
        NumGroupBuilder.FilterVar = var6;
        Var var7 = RT.var("nornerio.eqw.core", "find-cards");
        NumGroupBuilder.FindCardsVar = var7;
        Var var8 = RT.var("clojure.core", "=");
        NumGroupBuilder.EqualsVar = var8;
        Var var9 = RT.var("clojure.core", "mapcat");
        NumGroupBuilder.MapcatVar = var9;
    }

    public NumGroupBuilder()
    {
    }

    public override APersistentVector invokeTyped(object num)
    {
        NumMatcher matcher = new NumMatcher();
        matcher.num = num;
        // Keeps only the cards whose :num equals num. The cards field is shared by every num the
        // collector maps over, so each call filters the full list again.
        object numCards = ((IFn)FilterVar.getRawRoot()).invoke(matcher, cards);
        // Asks find-cards for [:tractor 1] within this number's cards only, with CardFinder
        // (card-rank already applied to the state) supplying the ranking. The result is used as
        // the list of pairs, each a collection of cards whose first item decides its class.
        object tractors = ((IFn)FindCardsVar.getRawRoot()).invoke(CardFinder, numCards, (object)RT.vector(new object[] { TractorKeyword, 1L }));
        object[] array = new object[2];
        array[0] = num;
        // pairs groups the pairs by the class of their first card. A class with no pair gets no
        // key at all, so a number with only vice pairs yields {:vice [...]} and no :chief entry.
        // The line and column metadata only record a source position; grouping does not read it.
        object pairs = ((IFn)GroupByVar.getRawRoot()).invoke((object)((IObj)new FirstItemMapper()
        {
            // GroupKeyFn is the classifier built by BonusNumsCollector, so pairs and singles are
            // classified by the same main suit.
            Mapper = GroupKeyFn
        }).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { LineKeyword, 29, ColumnKeyword, 43, SourceSpanKeyword, RT.mapUniqueKeys(new object[] { StartLineKeyword, 29, StartColumnKeyword, 43, EndLineKeyword, 29, EndColumnKeyword, 74 }) })), tractors);
        // singles holds every card of this number that is not equal to a card in any pair, grouped
        // by its own class. The pairs are flattened with mapcat identity and put into a set, so
        // the test is by value. Example: with cards a, a, b where the two a form a pair, singles
        // holds only b, and a third equal a would be left out as well. With no cards of this
        // number, both pairs and singles are {}.
        array[1] = RT.mapUniqueKeys(new object[] { PairsKeyword, pairs, SinglesKeyword, ((IFn)GroupByVar.getRawRoot()).invoke((object)GroupKeyFn, ((IFn)RemoveVar.getRawRoot()).invoke(((IFn)SetVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), tractors)), numCards)) });
        return (APersistentVector)RT.vector(array);
    }

    public override object invoke(object num)
    {
        return invokeTyped(num);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }

    internal static Keyword NumKeyword;

    internal static Keyword StartLineKeyword;

    internal static Keyword SourceSpanKeyword;

    internal static Keyword SinglesKeyword;

    internal static Keyword EndColumnKeyword;

    internal static Keyword ColumnKeyword;

    internal static Keyword LineKeyword;

    internal static Keyword PairsKeyword;

    internal static Keyword EndLineKeyword;

    internal static Keyword StartColumnKeyword;

    internal static Keyword TractorKeyword;

    internal static Var GroupByVar;

    internal static Var NthVar;

    internal static Var SetVar;

    internal static Var IdentityVar;

    internal static Var RemoveVar;

    internal static Var FilterVar;

    internal static Var FindCardsVar;

    internal static Var EqualsVar;

    internal static Var MapcatVar;

    /// <summary>
    /// cards, CardFinder and GroupKeyFn are set by BonusNumsCollector before the builder is mapped
    /// over nums, and every call shares all three.
    /// </summary>
    internal object cards;

    internal object CardFinder;

    internal IObj GroupKeyFn;
}

/// <summary>
/// Body of bonus-nums-info, called with (state, nums, cards). It builds, for each requested number,
/// that number's pairs and singles from the given cards, each split into :chief and :vice.
/// </summary>
public class BonusNumsCollector : AFunction
{
    static BonusNumsCollector()
    {
        Keyword keyword = Keyword.intern(null, "suit");
        BonusNumsCollector.SuitKeyword = keyword;
        Keyword keyword2 = Keyword.intern(null, "num");
        BonusNumsCollector.NumKeyword = keyword2;
        Keyword keyword3 = Keyword.intern(null, "start-line");
        BonusNumsCollector.StartLineKeyword = keyword3;
        Keyword keyword4 = Keyword.intern(null, "source-span");
        BonusNumsCollector.SourceSpanKeyword = keyword4;
        Keyword keyword5 = Keyword.intern(null, "singles");
        BonusNumsCollector.SinglesKeyword = keyword5;
        Keyword keyword6 = Keyword.intern(null, "main-suit");
        BonusNumsCollector.MainSuitKeyword = keyword6;
        Keyword keyword7 = Keyword.intern(null, "end-column");
        BonusNumsCollector.EndColumnKeyword = keyword7;
        Keyword keyword8 = Keyword.intern(null, "vice");
        BonusNumsCollector.ViceKeyword = keyword8;
        Keyword keyword9 = Keyword.intern(null, "column");
        BonusNumsCollector.ColumnKeyword = keyword9;
        Keyword keyword10 = Keyword.intern(null, "j");
        BonusNumsCollector.JKeyword = keyword10;
        Keyword keyword11 = Keyword.intern(null, "line");
        BonusNumsCollector.LineKeyword = keyword11;
        Keyword keyword12 = Keyword.intern(null, "pairs");
        BonusNumsCollector.PairsKeyword = keyword12;
        Keyword keyword13 = Keyword.intern(null, "end-line");
        BonusNumsCollector.EndLineKeyword = keyword13;
        Keyword keyword14 = Keyword.intern(null, "start-column");
        BonusNumsCollector.StartColumnKeyword = keyword14;
        Keyword keyword15 = Keyword.intern(null, "tractor");
        BonusNumsCollector.TractorKeyword = keyword15;
        Keyword keyword16 = Keyword.intern(null, "chief");
        BonusNumsCollector.ChiefKeyword = keyword16;
        Var var = RT.var("clojure.core", "group-by");
        BonusNumsCollector.GroupByVar = var;
        Var var2 = RT.var("nornerio.eqw.core", "card-rank");
        BonusNumsCollector.CardRankVar = var2;
        Var var3 = RT.var("clojure.core", "nth");
        BonusNumsCollector.NthVar = var3;
        Var var4 = RT.var("clojure.core", "into");
        BonusNumsCollector.IntoVar = var4;
        Var var5 = RT.var("clojure.core", "set");
        BonusNumsCollector.SetVar = var5;
        Var var6 = RT.var("clojure.core", "identity");
        BonusNumsCollector.IdentityVar = var6;
        Var var7 = RT.var("clojure.core", "partial");
        BonusNumsCollector.PartialVar = var7;
        Var var8 = RT.var("clojure.core", "remove");
        BonusNumsCollector.RemoveVar = var8;
        Var var9 = RT.var("clojure.core", "seq");
        BonusNumsCollector.SeqVar = var9;
        Var var10 = RT.var("clojure.core", "map");
        BonusNumsCollector.MapVar = var10;
        Var var11 = RT.var("clojure.core", "filter");
        BonusNumsCollector.FilterVar = var11;
        Var var12 = RT.var("nornerio.eqw.core", "find-cards");
        BonusNumsCollector.FindCardsVar = var12;
        Var var13 = RT.var("clojure.core", "=");
        BonusNumsCollector.EqualsVar = var13;
        Var var14 = RT.var("clojure.core", "seq?");
        BonusNumsCollector.SeqPredVar = var14;
        Var var15 = RT.var("clojure.core", "mapcat");
        BonusNumsCollector.MapcatVar = var15;
    }

    public BonusNumsCollector()
    {
    }

    /// <summary>
    /// Result shape: {num {:pairs {:chief [...] :vice [...]} :singles {:chief [...] :vice [...]}}},
    /// with each class key present only when it has members. Example: nums [2] with cards holding a
    /// pair p of chief 2s and one vice 2 card v gives {2 {:pairs {:chief [p]} :singles {:vice
    /// [v]}}}.
    /// </summary>
    public override object invoke(object state, object nums, object cards)
    {
        object value = state;
        object boxedBoolean = ((IFn)SeqPredVar.getRawRoot()).invoke(value);
        // The state is destructured the same way as a card: a keyword-argument seq becomes a map,
        // and a map is used as it is.
        object m = (boxedBoolean is bool ? (bool)boxedBoolean : boxedBoolean != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)value))
            : value;

        object stateMap = m;
        object mainSuitValue = clojure.lang.RT.get(m, (object)MainSuitKeyword);
        // card-rank is applied in advance to the whole state map, so find-cards ranks cards under
        // that state's rules. It is built once here and shared by every number.
        object cardFinder = ((IFn)PartialVar.getRawRoot()).invoke(CardRankVar.getRawRoot(), stateMap);
        ChiefViceClassifier expr = new ChiefViceClassifier();
        expr.MainSuit = mainSuitValue;
        IPersistentMap classifierMeta = (IPersistentMap)RT.mapUniqueKeys(new object[] { LineKeyword, 22, ColumnKeyword, 20, SourceSpanKeyword, RT.mapUniqueKeys(new object[] { StartLineKeyword, 22, StartColumnKeyword, 20, EndLineKeyword, 24, EndColumnKeyword, 37 }) });
        // The classifier is given only source-position metadata, and the result of withMeta is
        // what the builder uses as its grouping key.
        IObj groupKeyFn = ((IObj)expr).withMeta(classifierMeta);
        IFn aFn2 = (IFn)IntoVar.getRawRoot();
        PersistentArrayMap emptyMap = PersistentArrayMap.EMPTY;
        IFn aFn3 = (IFn)MapVar.getRawRoot();
        NumGroupBuilder hnums = new NumGroupBuilder();
        hnums.cards = cards;
        hnums.CardFinder = cardFinder;
        hnums.GroupKeyFn = groupKeyFn;
        // into {} over map of the builder yields one entry per number. into consumes the lazy map
        // at once, so every filter, find-cards and group-by call happens before this method
        // returns. An empty nums gives {}, and a number listed twice produces the same entry
        // twice, the later one replacing the earlier.
        return aFn2.invoke((object)emptyMap, aFn3.invoke((object)((IObj)hnums).withMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { LineKeyword, 26, ColumnKeyword, 16, SourceSpanKeyword, RT.mapUniqueKeys(new object[] { StartLineKeyword, 26, StartColumnKeyword, 16, EndLineKeyword, 31, EndColumnKeyword, 64 }) })), nums));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }

    internal static Keyword SuitKeyword;

    internal static Keyword NumKeyword;

    internal static Keyword StartLineKeyword;

    internal static Keyword SourceSpanKeyword;

    internal static Keyword SinglesKeyword;

    internal static Keyword MainSuitKeyword;

    internal static Keyword EndColumnKeyword;

    internal static Keyword ViceKeyword;

    internal static Keyword ColumnKeyword;

    internal static Keyword JKeyword;

    internal static Keyword LineKeyword;

    internal static Keyword PairsKeyword;

    internal static Keyword EndLineKeyword;

    internal static Keyword StartColumnKeyword;

    internal static Keyword TractorKeyword;

    internal static Keyword ChiefKeyword;

    internal static Var GroupByVar;

    internal static Var CardRankVar;

    internal static Var NthVar;

    internal static Var IntoVar;

    internal static Var SetVar;

    internal static Var IdentityVar;

    internal static Var PartialVar;

    internal static Var RemoveVar;

    internal static Var SeqVar;

    internal static Var MapVar;

    internal static Var FilterVar;

    internal static Var FindCardsVar;

    internal static Var EqualsVar;

    internal static Var SeqPredVar;

    internal static Var MapcatVar;
}

namespace nornerio.eqw
{
    public static class ending_expr_1
    {
        public static void eval()
        {
            // Binds bonus-nums-info to a new BonusNumsCollector and sets its arglists, which
            // destructure main-suit out of state, along with its doc string describing the pairs
            // and singles, chief and vice result shape.
            Var var = RT.var("nornerio.eqw.ending", "bonus-nums-info");
            var.bindRoot(new BonusNumsCollector());
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(new object[] { RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(new object[] { Symbol.intern(null, "main-suit") }), Keyword.intern(null, "as"), Symbol.intern(null, "state") }), Symbol.intern(null, "nums"), Symbol.intern(null, "cards") }) }), Keyword.intern(null, "doc"), "统计每种点数冲关牌的对子和单牌信息，以 map 结构表达此信息，\n   在统计时正主和副主分别以 `:chief`、`:vice` 标识，\n   单一点数的统计结果说明\n   * `:pairs`\n      * `:chief`，正主对子列表，列表中的每个元素都是一个对子，每个对子含两张牌\n      * `:vice`，副主对子列表，列表中的每个元素都是一个对子，每个对子含两张牌\n   * `:singles`\n      * `:chief`，正主单牌列表，列表中的每个元素都是一张牌\n      * `:vice`，副主单牌列表，列表中的每个元素都是一张牌", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 10, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 32, Keyword.intern(null, "end-column"), 22 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 10, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc" }));
        }
    }

    public static class ending_expr_2
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Two-argument step that adds one chong-guan record {:count :cards} onto an accumulator: the
/// counts are summed and the cards appended.
/// </summary>
public class ChongGuanAppender : AFunction
{
    static ChongGuanAppender()
    {
        Keyword keyword = Keyword.intern(null, "count");
        ChongGuanAppender.CountKeyword = keyword;
        Keyword keyword2 = Keyword.intern(null, "cards");
        ChongGuanAppender.CardsKeyword = keyword2;
        Var var = RT.var("clojure.core", "update");
        ChongGuanAppender.UpdateVar = var;
        Var var2 = RT.var("clojure.core", "concat");
        ChongGuanAppender.ConcatVar = var2;
        Var var3 = RT.var("clojure.core", "seq");
        ChongGuanAppender.SeqVar = var3;
        Var var4 = RT.var("clojure.core", "+");
        ChongGuanAppender.AddVar = var4;
        Var var5 = RT.var("clojure.core", "seq?");
        ChongGuanAppender.SeqPredVar = var5;
    }

    public ChongGuanAppender()
    {
    }

    public override object invoke(object acc, object chongGuan)
    {
        object value = chongGuan;
        object boxedBoolean = ((IFn)SeqPredVar.getRawRoot()).invoke(value);
        // The record is destructured like the other arguments here: a keyword-argument seq becomes
        // a map, and a map is used as it is.
        object argMap = (boxedBoolean is bool ? (bool)boxedBoolean : boxedBoolean != null)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)value))
            : value;

        object count = clojure.lang.RT.get(argMap, (object)CountKeyword);
        object cards = clojure.lang.RT.get(argMap, (object)CardsKeyword);
        // The inner update adds the counts with + and the outer update appends the cards with
        // concat. Example: acc {:count 2 :cards [a b]} with {:count 1 :cards [c]} gives {:count 3
        // :cards (a b c)}, where :cards becomes a lazy seq, not a vector. Both acc's :count and
        // the record's count must be numbers, since + fails on nil; a nil :cards on either side
        // simply adds nothing.
        return ((IFn)UpdateVar.getRawRoot()).invoke(((IFn)UpdateVar.getRawRoot()).invoke(acc, (object)CountKeyword, AddVar.getRawRoot(), count), (object)CardsKeyword, ConcatVar.getRawRoot(), cards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }

    internal static Keyword CountKeyword;

    internal static Keyword CardsKeyword;

    internal static Var UpdateVar;

    internal static Var ConcatVar;

    internal static Var SeqVar;

    internal static Var AddVar;

    internal static Var SeqPredVar;
}

namespace nornerio.eqw
{
    public static class ending_expr_3
    {
        public static void eval()
        {
            // Binds append-chong-guan. Its :private metadata keeps it out of what other namespaces
            // get by refer.
            Var var = RT.var("nornerio.eqw.ending", "append-chong-guan");
            var.bindRoot(new ChongGuanAppender());
            var.setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(new object[] { Symbol.intern(null, "acc"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "keys"), RT.vector(new object[] { Symbol.intern(null, "count"), Symbol.intern(null, "cards") }) }) }) }), Keyword.intern(null, "doc"), "追加冲关数和冲关牌", Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] { Keyword.intern(null, "start-line"), 75, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 79, Keyword.intern(null, "end-column"), 37 }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 75, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc" }));
        }
    }

    public static class ending_expr_4
    {
        public static void eval()
        {
            // Only sets :declared metadata on calc-chong-guan, the effect of a forward declare.
            // RT.var interns the var, so code loaded after this step can refer to it, while this
            // step itself binds no root.
            RT.var("nornerio.eqw.ending", "calc-chong-guan").setMeta((IPersistentMap)RT.mapUniqueKeys(new object[] { Keyword.intern(null, "declared"), Magic.Constants.True, Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/ending.cljc" }));
        }
    }
}
