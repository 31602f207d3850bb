/*
 * Creates the Clojure namespace nornerio.gd.combination.type at load time and binds its first vars
 * in a fixed order. combination_expr_0 switches into the namespace and resets its metadata. It
 * then runs LibraryRequirer to refer clojure.core and require the set, combinatorics, card and
 * rank libraries, and records the namespace in *loaded-libs* through LoadedLibsUpdater inside a
 * transaction. Later steps give roots to gen-card (PokerCardFactory), gen-replace-cards
 * (GenReplaceCards, which builds each card through OffsetCardFactory and the gen-card var),
 * group-cards (GroupCardsFunction with UniversalCardClassifier), cards-num-cnt, and the num->point
 * and point->num lookup maps. The function objects fetch other vars' roots when they are called,
 * not when they are built, so a var's root must be bound before any call reaches it;
 * NotAcePredicate is a one-argument test against :a.
 */
using System;
using clojure.lang;

/// <summary>
/// Initialize is one straight-line sequence of static calls with no error handling, so an exception
/// thrown by any step stops every step after it from running.
/// </summary>
public static class ExpressionLoader {
    public static void Initialize() {
        // Order matters here. The namespace must be created and its dependencies required first,
        // and gen-card must be bound before anything that looks it up at call time. num->point
        // must come after the require that loads num-map-poker.
        nornerio.gd.combination_expr_0.Evaluate();
        // gen-card gets its root here, ahead of gen-replace-cards; GenReplaceCards and
        // OffsetCardFactory reach it through the var each time they build a card, so this root has
        // to exist before any replacement card is generated.
        nornerio.gd.combination.type_expr_1.Evaluate();
        // Binds gen-replace-cards, whose cards come from the gen-card root bound by the step
        // above.
        nornerio.gd.combination.type_expr_2.Evaluate();
        // Binds group-cards, which splits a hand into :universal and :normal groups.
        nornerio.gd.combination.type_expr_3.Evaluate();
        // Binds cards-num-cnt, the distinct-rank counter.
        nornerio.gd.combination.type_expr_4.Evaluate();
        nornerio.gd.combination.type_expr_5.Evaluate();
        // num->point is computed once from the current value of num-map-poker when this step runs,
        // so a later change to num-map-poker's root does not reach num->point.
        nornerio.gd.combination.type_expr_6.Evaluate();
        // point->num is a literal map and depends on no earlier step.
        nornerio.gd.combination.type_expr_7.Evaluate();
        nornerio.gd.combination.type_expr_8.Register();
        nornerio.gd.combination.type_expr_9.Register();
        nornerio.gd.combination.type_expr_10.Register();
        nornerio.gd.combination.type_expr_11.Register();
        nornerio.gd.combination.type_expr_12.Register();
        nornerio.gd.combination.type_expr_13.Register();
        nornerio.gd.combination.type_expr_14.Register();
        nornerio.gd.combination.type_expr_15.Register();
        nornerio.gd.combination.type_expr_16.Bind();
        nornerio.gd.combination.type_expr_17.Bind();
        nornerio.gd.combination.type_expr_18.Bind();
        nornerio.gd.combination.type_expr_19.eval();
        nornerio.gd.combination.type_expr_20.eval();
        nornerio.gd.combination.type_expr_21.eval();
        nornerio.gd.combination.type_expr_22.Register();
        nornerio.gd.combination.type_expr_23.Register();
        nornerio.gd.combination.type_expr_24.Register();
        nornerio.gd.combination.type_expr_25.Register();
        nornerio.gd.combination.type_expr_26.Register();
        nornerio.gd.combination.type_expr_27.Register();
        nornerio.gd.combination.type_expr_28.Register();
        nornerio.gd.combination.type_expr_29.Register();
        nornerio.gd.combination.type_expr_30.Register();
        nornerio.gd.combination.type_expr_31.Register();
        nornerio.gd.combination.type_expr_32.Register();
        nornerio.gd.combination.type_expr_33.Register();
        nornerio.gd.combination.type_expr_34.Register();
        nornerio.gd.combination.type_expr_35.Register();
        nornerio.gd.combination.type_expr_36.Register();
        nornerio.gd.combination.type_expr_37.Register();
        nornerio.gd.combination.type_expr_38.Register();
        nornerio.gd.combination.type_expr_39.Register();
        nornerio.gd.combination.type_expr_40.eval();
        nornerio.gd.combination.type_expr_41.eval();
        nornerio.gd.combination.type_expr_42.eval();
        nornerio.gd.combination.type_expr_43.eval();
        nornerio.gd.combination.type_expr_44.eval();
        nornerio.gd.combination.type_expr_45.eval();
        nornerio.gd.combination.type_expr_46.Register();
        nornerio.gd.combination.type_expr_47.Register();
        nornerio.gd.combination.type_expr_48.Register();
        nornerio.gd.combination.type_expr_49.Register();
        nornerio.gd.combination.type_expr_50.Register();
        nornerio.gd.combination.type_expr_51.eval();
        nornerio.gd.combination.type_expr_52.eval();
        nornerio.gd.combination.type_expr_53.eval();
        nornerio.gd.combination.type_expr_54.eval();
        nornerio.gd.combination.type_expr_55.eval();
        nornerio.gd.combination.type_expr_56.eval();
        nornerio.gd.combination.type_expr_57.eval();
        nornerio.gd.combination.type_expr_58.eval();
        nornerio.gd.combination.type_expr_59.Register();
        nornerio.gd.combination.type_expr_60.Register();
        nornerio.gd.combination.type_expr_61.Register();
        nornerio.gd.combination.type_expr_62.Register();
        nornerio.gd.combination.type_expr_63.Register();
        nornerio.gd.combination.type_expr_64.Register();
        nornerio.gd.combination.type_expr_65.Register();
        nornerio.gd.combination.type_expr_66.eval();
        nornerio.gd.combination.type_expr_67.eval();
        nornerio.gd.combination.type_expr_68.eval();
        nornerio.gd.combination.type_expr_69.eval();
    }
}
/// <summary>
/// Zero-argument function that combination_expr_0 calls once; its result is whatever require
/// returns.
/// </summary>
public class LibraryRequirer : AFunction {
    internal static Var ReferVar;
    internal static Var RequireVar;
    /// <summary>
    /// Both vars are resolved once per type, but their roots are read on each invoke, so a rebound
    /// root of refer or require is picked up.
    /// </summary>
    static LibraryRequirer() {
        ReferVar = RT.@var("clojure.core", "refer");
        RequireVar = RT.@var("clojure.core", "require");
    }
    public LibraryRequirer() {
    }
    /// <summary>
    /// Refer runs before require, so clojure.core names are visible in the new namespace before the
    /// required libraries load into it.
    /// </summary>
    public override object invoke() {
        // Thread bindings are pushed before refer and require run, and they are always popped in
        // the finally block. This keeps any namespace-local bindings set during loading from
        // leaking out, even if a require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // The namespace needs difference from clojure.set, the combinatorics library as math,
            // the card utilities as util, and num-map-poker. num->point reads num-map-poker when
            // it is first evaluated, so this require must finish before that evaluation.
            return ((IFn)RequireVar.getRawRoot()).invoke(
                RT.vector(new object[]{Symbol.intern(null, "clojure.set"), Keyword.intern(null, "refer"), RT.vector(new object[]{Symbol.intern(null, "difference")})}),
                RT.vector(new object[]{Symbol.intern(null, "clojure.math.combinatorics"), Keyword.intern(null, "as"), Symbol.intern(null, "math")}),
                RT.vector(new object[]{Symbol.intern(null, "norsavel.poker-utils.card"), Keyword.intern(null, "as"), Symbol.intern(null, "util")}),
                RT.vector(new object[]{Symbol.intern(null, "norsavel.poker-utils.combination.rank"), Keyword.intern(null, "refer"), RT.vector(new object[]{Symbol.intern(null, "num-map-poker")})}));
        } finally {
            Var.popThreadBindings();
        }
    }
    /// <summary>
    /// Any arity other than zero is reported as unsupported.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
/// <summary>
/// Zero-argument transaction body passed to runInTransaction by combination_expr_0; commute on a
/// ref is only allowed inside a running transaction, so calling invoke outside one fails.
/// </summary>
public class LoadedLibsUpdater : AFunction {
    internal static Var CommuteVar;
    internal static Var ConjVar;
    internal static Var DerefVar;
    static LoadedLibsUpdater() {
        CommuteVar = RT.@var("clojure.core", "commute");
        ConjVar = RT.@var("clojure.core", "conj");
        DerefVar = RT.@var("clojure.core", "deref");
    }
    public LoadedLibsUpdater() {
    }
    public override object invoke() {
        // The namespace symbol is added to *loaded-libs* with commute inside a transaction. That
        // way a later require of this namespace sees it as already loaded and does not load it
        // again.
        object loadedLibs = ((IFn)DerefVar.getRawRoot()).invoke(RT.@var("clojure.core", "*loaded-libs*"));
        // The symbol carries the same doc metadata as the one in combination_expr_0; metadata does
        // not affect symbol equality, so it matches any other reference to this namespace name.
        Symbol nsName = (Symbol)Symbol.intern(null, "nornerio.gd.combination.type").withMeta(RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "牌组合的牌型"}));
        // Commute may run conj again at commit time, and conj of a symbol already in the set
        // leaves the set unchanged, so a rerun adds no duplicate.
        return ((IFn)CommuteVar.getRawRoot()).invoke(loadedLibs, ConjVar.getRawRoot(), nsName);
    }
    /// <summary>
    /// Only zero arguments are accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 0;
    }
}
namespace nornerio.gd {
    /// <summary>
    /// First step of Initialize: every later step binds vars inside the namespace it enters.
    /// </summary>
    public static class combination_expr_0 {
        public static void Evaluate() {
            // The same metadata map is attached to the symbol and then written onto the namespace,
            // so both carry one doc entry.
            IPersistentMap nsMeta = RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "牌组合的牌型"});
            Symbol nsName = (Symbol)Symbol.intern(null, "nornerio.gd.combination.type").withMeta(nsMeta);
            ((IFn)RT.@var("clojure.core", "in-ns").getRawRoot()).invoke(nsName);
            // resetMeta replaces whatever metadata the namespace already had, so loading again
            // ends with just this doc map.
            Namespace.find(nsName).resetMeta(nsMeta);
            // Libraries are required right away, before any var in this namespace is bound.
            new LibraryRequirer().invoke();
            // clojure.core itself is never added to the loaded-libs set.
            if (!nsName.Equals(Symbol.intern(null, "clojure.core"))) {
                // The transaction calls LoadedLibsUpdater.invoke as its body and commits the
                // commute when that body returns.
                LockingTransaction.runInTransaction(new LoadedLibsUpdater());
            }
        }
    }
}
/// <summary>
/// Builds a card record from a deck id, suit and rank, getting its id from create-id.
/// </summary>
public class PokerCardFactory : AFunction {
    internal static Var NameVar;
    internal static Var CreateIdVar;
    internal static Var StrVar;
    internal static Var PokerCardCtorVar;
    static PokerCardFactory() {
        NameVar = RT.@var("clojure.core", "name");
        CreateIdVar = RT.@var("norsavel.poker-utils.card", "create-id");
        StrVar = RT.@var("clojure.core", "str");
        PokerCardCtorVar = RT.@var("norsavel.poker-utils.card", "->PokerCard");
    }
    public PokerCardFactory() {
    }
    /// <summary>
    /// Arguments arrive as deck id, suit, rank; OffsetCardFactory calls it in that order.
    /// </summary>
    public override object invoke(object deckId, object suit, object num) {
        IFn name = (IFn)NameVar.getRawRoot();
        // The card name is the suit name followed by the rank name. Example: suit :h and rank :7
        // give "h7".
        object cardName = ((IFn)StrVar.getRawRoot()).invoke(name.invoke(suit), name.invoke(num));
        // The id is built from the card name and the deck id, with nil as create-id's third
        // argument.
        object id = ((IFn)CreateIdVar.getRawRoot()).invoke(cardName, deckId, null);
        // The record constructor takes suit, rank, deck id and id, an order different from this
        // method's parameters.
        return ((IFn)PokerCardCtorVar.getRawRoot()).invoke(suit, num, deckId, id);
    }
    public override bool HasArity(int arity) {
        // Only three arguments are accepted.
        return arity == 3;
    }
}
namespace nornerio.gd.combination {
    public static class type_expr_1 {
        public static void Evaluate() {
            Var genCard = RT.@var("nornerio.gd.combination.type", "gen-card");
            // bindRoot sets the root seen by every thread that has no thread binding for gen-card.
            genCard.bindRoot(new PokerCardFactory());
            // The metadata records arglists, doc and source position for tooling; calls through
            // the var do not read it.
            genCard.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(new object[]{Symbol.intern(null, "deck-id"), Symbol.intern(null, "suit"), Symbol.intern(null, "num")})}),
                Keyword.intern(null, "doc"), "构造扑克对象\n    特别说明:\n      调用现有的 util/card 函数，效率不高，已经成为性能瓶颈，因此这里重新实现个简单高效的版本\n      注意：这个构造是没有使用随机ID的，不适用于正常发的两副牌，只适用于万能牌的替换牌",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 10, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 17, Keyword.intern(null, "end-column"), 45}),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 10,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
/// <summary>
/// One-argument card builder closed over Suit and num, which GenReplaceCards assigns after
/// construction; if they are left unset, nil is passed to gen-card as suit and rank.
/// </summary>
public class OffsetCardFactory : AFunction {
    internal static Var GenCardVar;
    internal static Var PlusVar;
    internal object Suit;
    internal object num;
    static OffsetCardFactory() {
        GenCardVar = RT.@var("nornerio.gd.combination.type", "gen-card");
        PlusVar = RT.@var("clojure.core", "+");
    }
    public OffsetCardFactory() {
    }
    public override object invoke(object index) {
        // The deck id is the index plus 3. Example: range 2 gives indexes 0 and 1, so the cards
        // get deck ids 3 and 4.
        object deckId = ((IFn)PlusVar.getRawRoot()).invoke(3L, index);
        // gen-card is called through its var, so its current root at call time is used.
        return ((IFn)GenCardVar.getRawRoot()).invoke(deckId, Suit, num);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
/// <summary>
/// Builds n replacement cards with the reference card's rank and a suit picked by suit-type, each
/// with a different deck id.
/// </summary>
public class GenReplaceCards : AFunction {
    internal static Keyword SuitKeyword;
    internal static Keyword NumKeyword;
    internal static Keyword SameKeyword;
    internal static Keyword SuitSKeyword;
    internal static Keyword SuitHKeyword;
    internal static Keyword NoneKeyword;
    internal static Keyword DiffKeyword;
    internal static Var EqualsVar;
    internal static Var StrVar;
    internal static Var RangeVar;
    internal static Var MapvVar;
    internal static Var IsSeqVar;
    internal static Var GenCardVar;
    internal static Var PlusVar;
    internal static Var SeqVar;
    static GenReplaceCards() {
        SuitKeyword = Keyword.intern(null, "suit");
        NumKeyword = Keyword.intern(null, "num");
        SameKeyword = Keyword.intern(null, "same");
        SuitSKeyword = Keyword.intern(null, "s");
        SuitHKeyword = Keyword.intern(null, "h");
        NoneKeyword = Keyword.intern(null, "none");
        DiffKeyword = Keyword.intern(null, "diff");
        EqualsVar = RT.@var("clojure.core", "=");
        StrVar = RT.@var("clojure.core", "str");
        RangeVar = RT.@var("clojure.core", "range");
        MapvVar = RT.@var("clojure.core", "mapv");
        IsSeqVar = RT.@var("clojure.core", "seq?");
        GenCardVar = RT.@var("nornerio.gd.combination.type", "gen-card");
        PlusVar = RT.@var("clojure.core", "+");
        SeqVar = RT.@var("clojure.core", "seq");
    }
    public GenReplaceCards() {
    }
    /// <summary>
    /// The two-argument form uses :none, so the suit is always :h.
    /// </summary>
    public override object invoke(object referCard, object n) {
        return invoke(referCard, n, NoneKeyword);
    }
    public override object invoke(object referCard, object n, object suitType) {
        // seq? is true for seqs and lists but false for vectors, maps and records.
        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(referCard);
        // A reference card given as a seq of key/value pairs is turned into a hash map first, so
        // that :suit and :num can be looked up in it. A map or record is used as it is.
        object cardMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(referCard)) : referCard;
        // A missing :suit or :num key gives nil, which then flows into the built cards.
        object suit = RT.get(cardMap, SuitKeyword);
        object num = RT.get(cardMap, NumKeyword);
        object replaceSuit;
        // suitType is compared by reference; keywords are interned, so :same from any caller is
        // this same object, while a string or symbol with that name falls through to the
        // exception.
        if (ReferenceEquals(suitType, SameKeyword)) {
            // :same copies the reference card's suit.
            replaceSuit = suit;
        } else if (ReferenceEquals(suitType, NoneKeyword)) {
            // :none ignores the reference suit and uses :h.
            replaceSuit = SuitHKeyword;
        } else if (ReferenceEquals(suitType, DiffKeyword)) {
            // :diff picks a suit other than the reference's. Example: reference :d gives :h;
            // reference :h gives :s.
            object isHearts = ((IFn)EqualsVar.getRawRoot()).invoke(SuitHKeyword, suit);
            replaceSuit = RT.booleanCast(isHearts) ? SuitSKeyword : SuitHKeyword;
        } else {
            // Any other suitType, nil included, throws ArgumentException with "No matching clause:
            // " followed by the value.
            throw new ArgumentException((string)((IFn)StrVar.getRawRoot()).invoke("No matching clause: ", suitType));
        }
        IFn mapv = (IFn)MapvVar.getRawRoot();
        // A new factory is made on each call, so calls running at the same time never share Suit
        // or num.
        OffsetCardFactory cardFactory = new OffsetCardFactory();
        cardFactory.Suit = replaceSuit;
        cardFactory.num = num;
        // This returns a vector of n cards that differ only in deck id. If n is zero or negative,
        // range is empty and the result is an empty vector.
        return mapv.invoke(cardFactory, ((IFn)RangeVar.getRawRoot()).invoke(n));
    }
    /// <summary>
    /// Two or three arguments are accepted, matching the two invoke overloads.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 2 || arity == 3;
    }
}
namespace nornerio.gd.combination {
    public static class type_expr_2 {
        public static void Evaluate() {
            Var genReplaceCards = RT.@var("nornerio.gd.combination.type", "gen-replace-cards");
            genReplaceCards.bindRoot(new GenReplaceCards());
            // The second arglist records that the three-argument form reads :suit and :num from
            // the reference card.
            genReplaceCards.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]{
                    RT.vector(new object[]{Symbol.intern(null, "refer-card"), Symbol.intern(null, "n")}),
                    RT.vector(new object[]{RT.mapUniqueKeys(new object[]{Keyword.intern(null, "keys"), RT.vector(new object[]{Symbol.intern(null, "suit"), Symbol.intern(null, "num")})}), Symbol.intern(null, "n"), Symbol.intern(null, "suit-type")})}),
                Keyword.intern(null, "doc"), "按花色、牌点生成替换万能牌的替换牌\n  等价的替换牌不是真实存在的牌，它不属于发牌用的那两副牌里面的牌，因此给它不一样的deck-id，可一次生成出多个deck-id不同的牌\n  可以指定替换的花色类型，实际使用中，同花顺是要指定跟其他牌一样的花色，而顺子要至少跟其他一张牌不一样的花色，其他的牌型则不关心花色\n  因此不关心花色时统一使用红桃:h花色，同花顺时使用跟其他牌相同的花色，顺子时优先使用红桃:s、次优先使用黑桃:h（避免凑成同花顺）",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 19, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 32, Keyword.intern(null, "end-column"), 25}),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 19,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
/// <summary>
/// This classifier labels each card :universal or :normal using the predicate it is given. Because
/// it takes any callable, a set of wild cards works too, since a set called on a card returns that
/// card when it is a member.
/// </summary>
public class UniversalCardClassifier : AFunction {
    /// <summary>
    /// Both keywords are interned once, so each result is the same object as any other :universal
    /// or :normal keyword.
    /// </summary>
    internal static Keyword UniversalKeyword;
    internal static Keyword NormalKeyword;
    /// <summary>
    /// Must be assigned before invoke; GroupCardsFunction sets it to the caller's universal-cards
    /// value.
    /// </summary>
    internal object UniversalPredicate;
    static UniversalCardClassifier() {
        UniversalKeyword = Keyword.intern(null, "universal");
        NormalKeyword = Keyword.intern(null, "normal");
    }
    public UniversalCardClassifier() {
    }
    /// <summary>
    /// Any result other than nil or false counts as universal, so a set membership test that
    /// returns the card is treated as true.
    /// </summary>
    public Keyword invokeTyped(object card) {
        object isUniversal = ((IFn)UniversalPredicate).invoke(card);
        return RT.booleanCast(isUniversal) ? UniversalKeyword : NormalKeyword;
    }
    public override object invoke(object card) {
        return invokeTyped(card);
    }
    public override bool HasArity(int arity) {
        // Only one argument is accepted, as group-by passes one card at a time.
        return arity == 1;
    }
}
public class GroupCardsFunction : AFunction {
    internal static Keyword UniversalKeyword;
    internal static Keyword NormalKeyword;
    internal static Var GroupByVar;
    static GroupCardsFunction() {
        UniversalKeyword = Keyword.intern(null, "universal");
        NormalKeyword = Keyword.intern(null, "normal");
        GroupByVar = RT.@var("clojure.core", "group-by");
    }
    public GroupCardsFunction() {
    }
    /// <summary>
    /// The result is a map from :universal and :normal to vectors of cards, in input order.
    /// group-by leaves out any group with no cards, so a hand with no wild cards has no :universal
    /// key and a lookup on that key returns nil.
    /// </summary>
    public override object invoke(object cards, object universalCards) {
        IFn groupBy = (IFn)GroupByVar.getRawRoot();
        // A new classifier is made for each call, so concurrent calls with different wild-card
        // sets never share a predicate.
        UniversalCardClassifier classifier = new UniversalCardClassifier();
        classifier.UniversalPredicate = universalCards;
        // group-by takes the classifier first and the cards second.
        return groupBy.invoke(classifier, cards);
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
namespace nornerio.gd.combination {
    public static class type_expr_3 {
        public static void Evaluate() {
            Var groupCards = RT.@var("nornerio.gd.combination.type", "group-cards");
            groupCards.bindRoot(new GroupCardsFunction());
            // The metadata names the two parameters, cards and universal-cards.
            groupCards.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(new object[]{Symbol.intern(null, "cards"), Symbol.intern(null, "universal-cards")})}),
                Keyword.intern(null, "doc"), "将一组牌分成普通牌和万能牌两组",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 34, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 40, Keyword.intern(null, "end-column"), 20}),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 34,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
/// <summary>
/// invokeTyped returns an unboxed int; invoke boxes it for callers that go through IFn.
/// </summary>
public class CardsNumCountFunction : AFunction, Magic.Function<int, object> {
    internal static Keyword NumKeyword;
    internal static Var SetVar;
    internal static Var CountVar;
    internal static Var MapVar;
    static CardsNumCountFunction() {
        NumKeyword = Keyword.intern(null, "num");
        SetVar = RT.@var("clojure.core", "set");
        CountVar = RT.@var("clojure.core", "count");
        MapVar = RT.@var("clojure.core", "map");
    }
    public CardsNumCountFunction() {
    }
    /// <summary>
    /// This counts distinct ranks, ignoring suit and deck. Example: 7 of hearts, 7 of spades and 9
    /// of hearts give 2. An empty hand gives 0. Cards without a :num key all count as a single nil
    /// rank.
    /// </summary>
    public int invokeTyped(object cards) {
        // map builds a lazy seq of :num values; building the set realizes it fully.
        object nums = ((IFn)MapVar.getRawRoot()).invoke(NumKeyword, cards);
        // Counting the set gives the number of distinct values. Example: :7, :7, :9 give 2.
        return RT.count(((IFn)SetVar.getRawRoot()).invoke(nums));
    }
    public override object invoke(object cards) {
        return invokeTyped(cards);
    }
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
namespace nornerio.gd.combination {
    public static class type_expr_4 {
        public static void Evaluate() {
            Var cardsNumCount = RT.@var("nornerio.gd.combination.type", "cards-num-cnt");
            // cards-num-cnt is bound to a new CardsNumCountFunction.
            cardsNumCount.bindRoot(new CardsNumCountFunction());
            cardsNumCount.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern(null, "arglists"), PersistentList.create(new object[]{RT.vector(new object[]{Symbol.intern(null, "cards")})}),
                Keyword.intern(null, "doc"), "计算一组牌有多少种原生牌点，不包括万能牌替换出来的",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 42, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 45, Keyword.intern(null, "end-column"), 36}),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 42,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
    public static class type_expr_5 {
        public static void Evaluate() {
        }
    }
    public static class type_expr_6 {
        public static void Evaluate() {
            Var numToPoint = RT.@var("nornerio.gd.combination.type", "num->point");
            IFn assoc = (IFn)RT.@var("clojure.core", "assoc").getRawRoot();
            // getRawRoot reads the current root of num-map-poker, which the earlier require
            // loaded.
            object numMapPoker = RT.@var("norsavel.poker-utils.combination.rank", "num-map-poker").getRawRoot();
            // This extends the rank-to-point map from the poker utilities with :l = 15, :b = 16
            // and :r = 17. Those values sit above every regular rank, so they sort higher when
            // ranks are compared.
            numToPoint.bindRoot(assoc.invoke(numMapPoker, Keyword.intern(null, "l"), 15L, Keyword.intern(null, "b"), 16L, Keyword.intern(null, "r"), 17L));
            // The metadata has no arglists because num->point is bound to a map, not a function.
            numToPoint.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern(null, "doc"), "num转为牌点数值,:l 为级牌的虚拟num，需要时可将级牌的mun换成该值进行点数的计算",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 55, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 57, Keyword.intern(null, "end-column"), 43}),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 55,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
    public static class type_expr_7 {
        public static void Evaluate() {
            // point->num's root is a literal map built once, with long keys.
            Var pointToNum = RT.@var("nornerio.gd.combination.type", "point->num");
            // This is the reverse of num->point, but it is not one-to-one: both 1 and 14 map back
            // to :a, so an ace reads the same whether it is low or high. Point 15 has no entry, so
            // a lookup on 15 gives nil instead of :l.
            pointToNum.bindRoot(RT.mapUniqueKeys(new object[]{
                7L, Keyword.intern(null, "7"),
                1L, Keyword.intern(null, "a"),
                4L, Keyword.intern(null, "4"),
                -1L, Keyword.intern(null, "x"),
                13L, Keyword.intern(null, "k"),
                6L, Keyword.intern(null, "6"),
                17L, Keyword.intern(null, "r"),
                3L, Keyword.intern(null, "3"),
                12L, Keyword.intern(null, "q"),
                2L, Keyword.intern(null, "2"),
                11L, Keyword.intern(null, "j"),
                9L, Keyword.intern(null, "9"),
                5L, Keyword.intern(null, "5"),
                14L, Keyword.intern(null, "a"),
                16L, Keyword.intern(null, "b"),
                10L, Keyword.intern(null, "t"),
                8L, Keyword.intern(null, "8")}));
            // The metadata holds doc and source position only, with no arglists.
            pointToNum.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern(null, "doc"), "牌点数值转为牌点",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[]{Keyword.intern(null, "start-line"), 59, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 62, Keyword.intern(null, "end-column"), 53}),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 59,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"}));
        }
    }
}
/// <summary>
/// Typed one-argument test that reports whether a value is not the keyword :a.
/// </summary>
public class NotAcePredicate : AFunction, Magic.Function<bool, object> {
    internal static Keyword AKeyword;
    internal static Var NotEqualsVar;
    static NotAcePredicate() {
        AKeyword = Keyword.intern(null, "a");
        NotEqualsVar = RT.@var("clojure.core", "not=");
    }
    public NotAcePredicate() {
    }
    /// <summary>
    /// This is true for any value other than the keyword :a, including nil.
    /// </summary>
    public bool invokeTyped(object value) {
        // not= compares by value, so only a value equal to :a makes the result false.
        object notEqual = ((IFn)NotEqualsVar.getRawRoot()).invoke(AKeyword, value);
        return RT.booleanCast(notEqual);
    }
    public override object invoke(object value) {
        // The bool result is boxed into the runtime's shared true and false constants, so callers
        // get the usual boolean values.
        return invokeTyped(value) ? (object)Magic.Constants.True : Magic.Constants.False;
    }
    /// <summary>
    /// Only one argument is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
