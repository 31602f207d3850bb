/*
 * Sets up the nornerio.eqw.trump namespace and defines the functions that check trump-declaring
 * moves, apply them to the game state, and list the moves on offer, all working on immutable
 * Clojure maps. Each function class caches its keywords and vars in a static constructor but reads
 * each var's root on every call, so it runs whatever function the var holds at that moment.
 * Functions that take a state or a move first turn a seq argument into a hash map, then branch on
 * Clojure truthiness. The initializer must run before anything else, because it enters the
 * namespace and requires clojure.set and the eqw core that the later expressions read from.
 */
using System;
using clojure.lang;
using Magic;

/// <summary>
/// Runs the namespace's top-level expressions one after another in a fixed order. eqw_expr_6 comes
/// first because it switches into the namespace and requires its dependencies.
/// </summary>
public static class ModuleInitializer
{
    public static void Initialize()
    {
        nornerio.eqw_expr_6.eval();
        // The remaining expressions run in numeric order. Moving one ahead of another can read a
        // var root before it is bound, as in trump_expr_10, which copies var roots into
        // validator-map.
        nornerio.eqw.trump_expr_0.eval();
        nornerio.eqw.trump_expr_1.eval();
        nornerio.eqw.trump_expr_2.eval();
        nornerio.eqw.trump_expr_3.eval();
        nornerio.eqw.trump_expr_4.eval();
        nornerio.eqw.trump_expr_5.eval();
        nornerio.eqw.trump_expr_6.eval();
        nornerio.eqw.trump_expr_7.eval();
        nornerio.eqw.trump_expr_8.eval();
        nornerio.eqw.trump_expr_9.eval();
        nornerio.eqw.trump_expr_10.eval();
        nornerio.eqw.trump_expr_11.eval();
        nornerio.eqw.trump_expr_12.eval();
        nornerio.eqw.trump_expr_13.eval();
        nornerio.eqw.trump_expr_14.eval();
        nornerio.eqw.trump_expr_15.eval();
        nornerio.eqw.trump_expr_16.eval();
        nornerio.eqw.trump_expr_17.eval();
        nornerio.eqw.trump_expr_18.eval();
        nornerio.eqw.trump_expr_19.eval();
    }
}

/// <summary>
/// Loader step with no arguments. It refers clojure.core into the current namespace, then requires
/// clojure.set under the alias set and nornerio.eqw.core under the alias core. It acts on whatever
/// namespace is current, so it must be invoked after in-ns.
/// </summary>
public class ReferRequireFn : clojure.lang.AFunction
{
    /// <summary>
    /// Var handles are looked up once, but the root is read on each invoke, so a later rebinding of
    /// refer or require is used.
    /// </summary>
    internal static readonly Var ReferVar;
    internal static readonly Var RequireVar;

    static ReferRequireFn()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public ReferRequireFn()
    {
    }
    /// <summary>
    /// Refers clojure.core and loads clojure.set and the eqw core.
    /// </summary>
    public override object invoke()
    {
        ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
        // Both libs go to a single require call as [lib :as alias] vectors. Whatever require
        // returns becomes this function's result.
        return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "clojure.set"), Keyword.intern(null, "as"), Symbol.intern(null, "set")), RT.vector(Symbol.intern(null, "nornerio.eqw.core"), Keyword.intern(null, "as"), Symbol.intern(null, "core")));
    }

    /// <summary>
    /// Declares only the zero-argument form, and any other count returns false. The two-argument
    /// and one-argument classes below follow the same pattern for their own count.
    /// </summary>
    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 0)
            result = false;
        return result;
    }
}

public class RegisterTrumpLib : clojure.lang.AFunction
{
    internal static readonly Var DerefVar;
    internal static readonly Var CommuteVar;
    internal static readonly Var ConjVar;

    static RegisterTrumpLib()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public RegisterTrumpLib()
    {
    }

    public override object invoke()
    {
        // The var *loaded-libs* holds a ref, so deref yields that ref and commute applies conj to
        // the set inside it. commute works only inside a transaction, which is why eqw_expr_6
        // passes this to LockingTransaction.runInTransaction. Conj of a symbol already in the set
        // leaves the set as it was.
        object result = ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (Symbol)((IObj)Symbol.intern(null, "nornerio.eqw.trump")).withMeta(((APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "doc"),
                    "定主模块"
                }))));
        // Returns the value commute gives back, which is the lib set as seen inside the
        // transaction.
        return result;
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 0)
            result = false;
        return result;
    }
}

namespace nornerio
{
    public static class eqw_expr_6
    {
        /// <summary>
        /// in-ns creates the namespace if it is absent and makes it current. resetMeta then
        /// replaces all of the namespace's metadata with the doc map alone. ReferRequireFn has to
        /// come after both steps, because refer and require act on the current namespace.
        /// </summary>
        public static void eval()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke((Symbol)((IObj)Symbol.intern(null, "nornerio.eqw.trump")).withMeta(((APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "doc"),
                    "定主模块"
                }))));
            ((AReference)Namespace.find((Symbol)((IObj)Symbol.intern(null, "nornerio.eqw.trump")).withMeta(((APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "doc"),
                    "定主模块"
                }))))).resetMeta(((APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "doc"),
                    "定主模块"
                })));
            ((IFn)new ReferRequireFn()).invoke();
            // Symbol equality ignores metadata, so only the names are compared. The registration
            // step runs for any namespace name except clojure.core.
            if (!((Symbol)((IObj)Symbol.intern(null, "nornerio.eqw.trump")).withMeta(((APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "doc"),
                    "定主模块"
                })))).Equals(Symbol.intern(null, "clojure.core")))
                LockingTransaction.runInTransaction(new RegisterTrumpLib());
        }
    }
}

/// <summary>
/// Validator that returns :cards-mismatch when the move's :cards and the state's :bottom-cards
/// disagree after each passes through core's card-id-set, and null when they agree. Only what
/// card-id-set keeps of each collection takes part in the comparison.
/// </summary>
public class CardsMismatchFn : clojure.lang.AFunction
{
    internal static readonly Keyword BottomCardsKey;
    internal static readonly Keyword CardsMismatchKey;
    internal static readonly Keyword CardsKey;
    internal static readonly Var CardIdSetVar;
    internal static readonly Var SeqVar;
    internal static readonly Var SeqPredVar;
    internal static readonly Var NotEqVar;

    static CardsMismatchFn()
    {
        BottomCardsKey = Keyword.intern(null, "bottom-cards");
        CardsMismatchKey = Keyword.intern(null, "cards-mismatch");
        CardsKey = Keyword.intern(null, "cards");
        CardIdSetVar = RT.var("nornerio.eqw.core", "card-id-set");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        NotEqVar = RT.var("clojure.core", "not=");
    }

    public CardsMismatchFn()
    {
    }

    public override object invoke(object stateArg, object moveArg)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        // A seq argument, such as keyword arguments, becomes a hash map built from alternating
        // keys and values; for example, the seq (:bottom-cards x) becomes {:bottom-cards x}. Any
        // other argument, including a map or null, is used as given.
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        object bottomCards = RT.get(state, BottomCardsKey);
        object moveIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(moveArg);
        object move = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveArg)) : moveArg;
        object cards = RT.get(move, CardsKey);
        // not= is true when the two results are unequal. For example, if card-id-set gives #{1 2}
        // for the move and #{1 3} for the bottom, the result is :cards-mismatch; equal results
        // give null.
        object mismatch = ((IFn)NotEqVar.getRawRoot()).invoke(((IFn)CardIdSetVar.getRawRoot()).invoke(cards), ((IFn)CardIdSetVar.getRawRoot()).invoke(bottomCards));
        // Truthiness test used throughout the file: a Boolean is taken as it is, and any other
        // value counts as true unless it is null.
        return (mismatch is bool ? (bool)mismatch : mismatch != null) ? CardsMismatchKey : null;
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

/// <summary>
/// Validator that returns :suit-invalid unless the move's :suit is found in the state's
/// :valid-suits, and null when it is found.
/// </summary>
public class SuitInvalidFn : clojure.lang.AFunction
{
    internal static readonly Keyword SuitKey;
    internal static readonly Keyword ValidSuitsKey;
    internal static readonly Keyword SuitInvalidKey;
    internal static readonly Var ContainsVar;
    internal static readonly Var SeqVar;
    internal static readonly Var SeqPredVar;

    static SuitInvalidFn()
    {
        SuitKey = Keyword.intern(null, "suit");
        ValidSuitsKey = Keyword.intern(null, "valid-suits");
        SuitInvalidKey = Keyword.intern(null, "suit-invalid");
        ContainsVar = RT.var("clojure.core", "contains?");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public SuitInvalidFn()
    {
    }

    public override object invoke(object stateArg, object moveArg)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        object validSuits = RT.get(state, ValidSuitsKey);
        object moveIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(moveArg);
        object move = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveArg)) : moveArg;
        object suit = RT.get(move, SuitKey);
        // contains? tests keys. On a set that means membership, while a vector is checked by
        // index. With no :valid-suits the answer is false, so every suit is then reported invalid.
        object isValid = ((IFn)ContainsVar.getRawRoot()).invoke(validSuits, suit);
        return (isValid is bool ? (bool)isValid : isValid != null) ? null : SuitInvalidKey;
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

/// <summary>
/// Validator that returns :already-trump as soon as the state has a :main-suit key, even one
/// holding null, and null otherwise.
/// </summary>
public class AlreadyTrumpFn : clojure.lang.AFunction
{
    internal static readonly Keyword MainSuitKey;
    internal static readonly Keyword AlreadyTrumpKey;
    internal static readonly Var ContainsVar;

    static AlreadyTrumpFn()
    {
        MainSuitKey = Keyword.intern(null, "main-suit");
        AlreadyTrumpKey = Keyword.intern(null, "already-trump");
        ContainsVar = RT.var("clojure.core", "contains?");
    }

    public AlreadyTrumpFn()
    {
    }

    /// <summary>
    /// The state is passed to contains? as given, without the seq-to-map step the other validators
    /// apply, and the move is not read.
    /// </summary>
    public override object invoke(object state, object move)
    {
        object hasMainSuit = ((IFn)ContainsVar.getRawRoot()).invoke(state, MainSuitKey);
        return (hasMainSuit is bool ? (bool)hasMainSuit : hasMainSuit != null) ? AlreadyTrumpKey : null;
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

namespace nornerio.eqw
{
    public static class trump_expr_3
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Step that returns the state with the move's :cards added to the set held under [:player-cards
/// boss].
/// </summary>
public class UnionPlayerCardsFn : clojure.lang.AFunction
{
    internal static readonly Keyword BossKey;
    internal static readonly Keyword PlayerCardsKey;
    internal static readonly Keyword CardsKey;
    internal static readonly Var SeqVar;
    internal static readonly Var UnionVar;
    internal static readonly Var SeqPredVar;
    internal static readonly Var UpdateInVar;

    static UnionPlayerCardsFn()
    {
        BossKey = Keyword.intern(null, "boss");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        CardsKey = Keyword.intern(null, "cards");
        SeqVar = RT.var("clojure.core", "seq");
        UnionVar = RT.var("clojure.set", "union");
        SeqPredVar = RT.var("clojure.core", "seq?");
        UpdateInVar = RT.var("clojure.core", "update-in");
    }

    public UnionPlayerCardsFn()
    {
    }
    /// <summary>
    /// Puts the cards of the move into the boss's hand.
    /// </summary>
    public override object invoke(object stateArg, object moveArg)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        object moveIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(moveArg);
        object move = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)moveArg)) : moveArg;
        // update-in calls clojure.set/union on the boss's current hand. For example, a boss
        // holding #{a b} who plays a move with #{c} ends with #{a b c}, and a card already held is
        // not duplicated. If the boss has no entry yet, union with null yields the move's cards,
        // so the path is created holding them.
        return ((IFn)UpdateInVar.getRawRoot()).invoke(state, RT.vector(PlayerCardsKey, RT.get(state, BossKey)), UnionVar.getRawRoot(), RT.get(move, CardsKey));
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

namespace nornerio.eqw
{
    public static class trump_expr_5
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// One-argument step that sets :next-act to :take-bottom. When the raise config's :timing is
/// :from-trump, it also merges in the map that core's open-raise-window returns for the state.
/// </summary>
public class TakeBottomRaiseFn : clojure.lang.AFunction
{
    internal static readonly Keyword FromTrumpKey;
    internal static readonly Keyword RaiseConfigKey;
    internal static readonly Keyword TakeBottomKey;
    internal static readonly Keyword TimingKey;
    internal static readonly Keyword NextActKey;
    internal static readonly Var MergeVar;
    internal static readonly Var OpenRaiseWindowVar;
    internal static readonly Var AssocVar;
    internal static readonly Var SeqVar;
    internal static readonly Var EqualsVar;
    internal static readonly Var SeqPredVar;

    static TakeBottomRaiseFn()
    {
        FromTrumpKey = Keyword.intern(null, "from-trump");
        RaiseConfigKey = Keyword.intern(null, "raise-config");
        TakeBottomKey = Keyword.intern(null, "take-bottom");
        TimingKey = Keyword.intern(null, "timing");
        NextActKey = Keyword.intern(null, "next-act");
        MergeVar = RT.var("clojure.core", "merge");
        OpenRaiseWindowVar = RT.var("nornerio.eqw.core", "open-raise-window");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public TakeBottomRaiseFn()
    {
    }

    public override object invoke(object stateArg)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        object raiseConfig = RT.get(state, RaiseConfigKey);
        object nextState = ((IFn)AssocVar.getRawRoot()).invoke(state, NextActKey, TakeBottomKey);
        // When there is no :raise-config, looking up the keyword on null gives null, which is not
        // :from-trump, so no raise window is opened.
        object fromTrump = ((IFn)EqualsVar.getRawRoot()).invoke(FromTrumpKey, ((IFn)TimingKey).invoke(raiseConfig));
        // open-raise-window receives the state from before :next-act was set. merge lets its keys
        // win, so it can replace :next-act in the result.
        return (fromTrump is bool ? (bool)fromTrump : fromTrump != null) ? ((IFn)MergeVar.getRawRoot()).invoke(nextState, ((IFn)OpenRaiseWindowVar.getRawRoot()).invoke(state)) : nextState;
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 1)
            result = false;
        return result;
    }
}

namespace nornerio.eqw
{
    public static class trump_expr_7
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Predicate that returns a Boolean: true when the state has a :main-suit key, whatever its value.
/// </summary>
public class IsMainSuitSetFn : clojure.lang.AFunction
{
    internal static readonly Keyword MainSuitKey;
    internal static readonly Var ContainsVar;

    static IsMainSuitSetFn()
    {
        MainSuitKey = Keyword.intern(null, "main-suit");
        ContainsVar = RT.var("clojure.core", "contains?");
    }

    public IsMainSuitSetFn()
    {
    }

    public override object invoke(object state)
    {
        return ((IFn)ContainsVar.getRawRoot()).invoke(state, MainSuitKey);
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 1)
            result = false;
        return result;
    }
}

/// <summary>
/// Validator that runs core's not-boss? first and returns its result when that is truthy. Only
/// otherwise does it run cards-mismatch?, so a move from a non-boss player is reported with that
/// error alone and its cards are never compared.
/// </summary>
public class ValidatorFn : clojure.lang.AFunction
{
    internal static readonly Var NotBossPredVar;
    internal static readonly Var CardsMismatchPredVar;

    static ValidatorFn()
    {
        NotBossPredVar = RT.var("nornerio.eqw.core", "not-boss?");
        CardsMismatchPredVar = RT.var("nornerio.eqw.trump", "cards-mismatch?");
    }

    public ValidatorFn()
    {
    }

    public override object invoke(object state, object move)
    {
        object notBoss = ((IFn)NotBossPredVar.getRawRoot()).invoke(state, move);
        // Both vars are read when this runs, so rebinding either one changes what this function
        // checks.
        return (notBoss is bool ? (bool)notBoss : notBoss != null) ? notBoss : ((IFn)CardsMismatchPredVar.getRawRoot()).invoke(state, move);
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

namespace nornerio.eqw
{
    /// <summary>
    /// Binds the private var validator-map to a map from validator keywords to check functions. The
    /// dispatcher below uses it to turn the keywords listed in the state into calls.
    /// </summary>
    public static class trump_expr_10
    {
        public static void eval()
        {
            // RT.var interns the var in nornerio.eqw.trump if it does not exist yet.
            Var validatorMap = RT.var("nornerio.eqw.trump", "validator-map");
            // Each map value is the var's root at the moment this runs, not the var itself. A
            // later rebinding of not-boss?, suit-invalid? or already-trump? is therefore not seen
            // through the map.
            validatorMap.bindRoot(((APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "not-boss?"),
                    RT.var("nornerio.eqw.core", "not-boss?").getRawRoot(),
                    Keyword.intern(null, "suit-invalid?"),
                    RT.var("nornerio.eqw.trump", "suit-invalid?").getRawRoot(),
                    Keyword.intern(null, "already-trump?"),
                    RT.var("nornerio.eqw.trump", "already-trump?").getRawRoot()
                })));
            // setMeta replaces all metadata on the var. It marks the var private and attaches its
            // doc string and source location.
            validatorMap.setMeta(((APersistentMap)RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "private"),
                    Constants.True,
                    Keyword.intern(null, "doc"),
                    "将 validator 关键字映射到对应的检查函数，用于替代 ns-resolve",
                    Keyword.intern(null, "source-span"),
                    ((APersistentMap)RT.mapUniqueKeys(new object[]
                        {
                            Keyword.intern(null, "start-line"),
                            99,
                            Keyword.intern(null, "start-column"),
                            2,
                            Keyword.intern(null, "end-line"),
                            103,
                            Keyword.intern(null, "end-column"),
                            36
                        })),
                    Keyword.intern(null, "column"),
                    2,
                    Keyword.intern(null, "line"),
                    99,
                    Keyword.intern(null, "file"),
                    "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/trump.cljc"
                })));
        }
    }
}

/// <summary>
/// Validation dispatcher. While :next-act is :take-bottom, it hands the state and move to the
/// validate-take-bottom var. Otherwise, core's run-validators checks the move against the keywords
/// listed under :trump-validators, resolved through validator-map.
/// </summary>
public class ValidateTakeBottomFn : clojure.lang.AFunction
{
    internal static readonly Keyword TakeBottomKey;
    internal static readonly Keyword NextActKey;
    internal static readonly Keyword TrumpValidatorsKey;
    internal static readonly Var ValidateTakeBottomVar;
    internal static readonly Var RunValidatorsVar;
    internal static readonly Var ValidatorMapVar;
    internal static readonly Var SeqVar;
    internal static readonly Var EqualsVar;
    internal static readonly Var SeqPredVar;

    static ValidateTakeBottomFn()
    {
        TakeBottomKey = Keyword.intern(null, "take-bottom");
        NextActKey = Keyword.intern(null, "next-act");
        TrumpValidatorsKey = Keyword.intern(null, "trump-validators");
        ValidateTakeBottomVar = RT.var("nornerio.eqw.trump", "validate-take-bottom");
        RunValidatorsVar = RT.var("nornerio.eqw.core", "run-validators");
        ValidatorMapVar = RT.var("nornerio.eqw.trump", "validator-map");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public ValidateTakeBottomFn()
    {
    }

    public override object invoke(object stateArg, object move)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        object nextAct = RT.get(state, NextActKey);
        // The :trump-validators entry is read from the already converted state, so a seq state
        // still yields its list.
        object validators = RT.get(state, TrumpValidatorsKey);
        object isTakeBottom = ((IFn)EqualsVar.getRawRoot()).invoke(nextAct, TakeBottomKey);
        // run-validators gets the lookup map first, then the keyword list, the state and the move.
        // When :next-act is missing, null is not equal to :take-bottom, so the validator path is
        // taken.
        return (isTakeBottom is bool ? (bool)isTakeBottom : isTakeBottom != null) ? ((IFn)ValidateTakeBottomVar.getRawRoot()).invoke(state, move) : ((IFn)RunValidatorsVar.getRawRoot()).invoke(ValidatorMapVar.getRawRoot(), validators, state, move);
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

/// <summary>
/// Take-bottom step that applies take-bottom-cards, then empties :bottom-cards, records what they
/// were under :dealt-bottom-cards and clears :next-act.
/// </summary>
public class DealBottomFn : clojure.lang.AFunction
{
    internal static readonly Keyword BottomCardsKey;
    internal static readonly Keyword NextActKey;
    internal static readonly Keyword DealtBottomCardsKey;
    internal static readonly Var AssocVar;
    internal static readonly Var SeqVar;
    internal static readonly Var DissocVar;
    internal static readonly Var SeqPredVar;
    internal static readonly Var TakeBottomCardsVar;

    static DealBottomFn()
    {
        BottomCardsKey = Keyword.intern(null, "bottom-cards");
        NextActKey = Keyword.intern(null, "next-act");
        DealtBottomCardsKey = Keyword.intern(null, "dealt-bottom-cards");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        DissocVar = RT.var("clojure.core", "dissoc");
        SeqPredVar = RT.var("clojure.core", "seq?");
        TakeBottomCardsVar = RT.var("nornerio.eqw.trump", "take-bottom-cards");
    }

    public DealBottomFn()
    {
    }

    public override object invoke(object stateArg, object move)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        // :bottom-cards is read from the incoming state, before take-bottom-cards can change it,
        // so :dealt-bottom-cards keeps the original bottom.
        object bottomCards = RT.get(state, BottomCardsKey);
        // take-bottom-cards runs first. The assoc then overwrites any :bottom-cards it left with
        // an empty set. The dissoc drops :next-act, so the :take-bottom test in the other
        // functions no longer matches.
        return ((IFn)DissocVar.getRawRoot()).invoke(((IFn)AssocVar.getRawRoot()).invoke(((IFn)TakeBottomCardsVar.getRawRoot()).invoke(state, move), BottomCardsKey, PersistentHashSet.EMPTY, DealtBottomCardsKey, bottomCards), NextActKey);
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

/// <summary>
/// Applies a move. During the take-bottom step it delegates to the advance-take-bottom var.
/// Otherwise it treats the move as a trump declaration: it records the suit, snapshots the hands,
/// computes the card order and notes the suit in :summary.
/// </summary>
public class AdvanceTakeBottomFn : clojure.lang.AFunction
{
    internal static readonly Keyword SuitKey;
    internal static readonly Keyword InitCardsKey;
    internal static readonly Keyword MainSuitKey;
    internal static readonly Keyword TakeBottomKey;
    internal static readonly Keyword PlayerCardsKey;
    internal static readonly Keyword SummaryKey;
    internal static readonly Keyword CardOrderKey;
    internal static readonly Keyword NextActKey;
    internal static readonly Var MergeVar;
    internal static readonly Var AdvanceTakeBottomVar;
    internal static readonly Var UpdateVar;
    internal static readonly Var CardOrderVar;
    internal static readonly Var AssocVar;
    internal static readonly Var SeqVar;
    internal static readonly Var EqualsVar;
    internal static readonly Var SeqPredVar;

    static AdvanceTakeBottomFn()
    {
        SuitKey = Keyword.intern(null, "suit");
        InitCardsKey = Keyword.intern(null, "init-cards");
        MainSuitKey = Keyword.intern(null, "main-suit");
        TakeBottomKey = Keyword.intern(null, "take-bottom");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        SummaryKey = Keyword.intern(null, "summary");
        CardOrderKey = Keyword.intern(null, "card-order");
        NextActKey = Keyword.intern(null, "next-act");
        MergeVar = RT.var("clojure.core", "merge");
        AdvanceTakeBottomVar = RT.var("nornerio.eqw.trump", "advance-take-bottom");
        UpdateVar = RT.var("clojure.core", "update");
        CardOrderVar = RT.var("nornerio.eqw.core", "card-order");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public AdvanceTakeBottomFn()
    {
    }

    public override object invoke(object stateArg, object move)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        object nextAct = RT.get(state, NextActKey);
        object isTakeBottom = ((IFn)EqualsVar.getRawRoot()).invoke(nextAct, TakeBottomKey);
        object result;
        if (isTakeBottom is bool ? (bool)isTakeBottom : isTakeBottom != null)
            result = ((IFn)AdvanceTakeBottomVar.getRawRoot()).invoke(state, move);
        else
        {
            // :main-suit is set first so that the card-order call below sees a state that already
            // has the new main suit.
            object withSuit = ((IFn)AssocVar.getRawRoot()).invoke(state, MainSuitKey, ((IFn)SuitKey).invoke(move));
            // :init-cards copies :player-cards as they stand at declaration. update with merge
            // adds :main-suit to :summary, and a state without :summary gets exactly {:main-suit
            // suit}, because merging into null returns the other map.
            result = ((IFn)UpdateVar.getRawRoot()).invoke(((IFn)MergeVar.getRawRoot()).invoke(withSuit, RT.mapUniqueKeys(new object[]
                    {
                        InitCardsKey,
                        ((IFn)PlayerCardsKey).invoke(withSuit),
                        CardOrderKey,
                        ((IFn)CardOrderVar.getRawRoot()).invoke(withSuit)
                    })), SummaryKey, MergeVar.getRawRoot(), RT.mapUniqueKeys(new object[]
                {
                    MainSuitKey,
                    ((IFn)SuitKey).invoke(move)
                }));
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

namespace nornerio.eqw
{
    public static class trump_expr_14
    {
        public static void eval()
        {
        }
    }

    public static class trump_expr_15
    {
        public static void eval()
        {
        }
    }
}

public class SortByFrequencyFn : clojure.lang.AFunction
{
    internal static readonly Keyword SuitKey;
    internal static readonly Keyword BossKey;
    internal static readonly Keyword PlayerCardsKey;
    internal static readonly Var SortByVar;
    internal static readonly Var SeqVar;
    internal static readonly Var ReverseVar;
    internal static readonly Var MapVar;
    internal static readonly Var FrequenciesVar;
    internal static readonly Var GetInVar;
    internal static readonly Var SeqPredVar;

    static SortByFrequencyFn()
    {
        SuitKey = Keyword.intern(null, "suit");
        BossKey = Keyword.intern(null, "boss");
        PlayerCardsKey = Keyword.intern(null, "player-cards");
        SortByVar = RT.var("clojure.core", "sort-by");
        SeqVar = RT.var("clojure.core", "seq");
        ReverseVar = RT.var("clojure.core", "reverse");
        MapVar = RT.var("clojure.core", "map");
        FrequenciesVar = RT.var("clojure.core", "frequencies");
        GetInVar = RT.var("clojure.core", "get-in");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public SortByFrequencyFn()
    {
    }
    /// <summary>
    /// Orders the suit moves by how many cards of that suit the boss holds, most first.
    /// </summary>
    public override object invoke(object stateArg, object moves)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        // Counts the suits of the cards in the boss's hand. For example, three hearts and one
        // spade give {heart 3, spade 1}. With no hand, the map runs over null and the counts are
        // empty.
        object freqs = ((IFn)FrequenciesVar.getRawRoot()).invoke(((IFn)MapVar.getRawRoot()).invoke(SuitKey, ((IFn)GetInVar.getRawRoot()).invoke(state, RT.vector(PlayerCardsKey, RT.get(state, BossKey)))));
        // sort-by is stable and ascending, and reverse flips the order to most-held first, with
        // ties coming out in reverse of input order. For example, moves spade, heart, club with
        // counts 1, 3 and 0 sort to club, spade, heart, and come out as heart, spade, club.
        return ((IFn)ReverseVar.getRawRoot()).invoke(((IFn)SortByVar.getRawRoot()).invoke(new SuitCountFn { Freqs = freqs }, moves));
    }
    /// <summary>
    /// Key function for sort-by that captures the counts map through the Freqs field.
    /// </summary>
    sealed class SuitCountFn : AFunction
    {
        internal object Freqs;
        public override object invoke(object move)
        {
            // A suit the boss does not hold counts as 0, so its move sorts toward the end rather
            // than failing the comparison.
            return RT.get(Freqs, SuitKey.invoke(move), 0L);
        }
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

namespace nornerio.eqw
{
    public static class trump_expr_17
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Wraps a suit into the move map {:suit suit}. ExpressionMetaFn maps it over the valid suits to
/// build the declaration moves.
/// </summary>
public class SuitMapFn : clojure.lang.AFunction
{
    internal static readonly Keyword SuitKey;

    static SuitMapFn()
    {
        SuitKey = Keyword.intern(null, "suit");
    }

    public SuitMapFn()
    {
    }

    public override APersistentMap invokeTyped(object suit)
    {
        APersistentMap result = (APersistentMap)RT.mapUniqueKeys(new object[]
            {
                SuitKey,
                suit
            });
        return result;
    }

    /// <summary>
    /// The untyped entry point forwards to invokeTyped, so both return the same one-key map.
    /// </summary>
    public override object invoke(object suit)
    {
        return invokeTyped(suit);
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 1)
            result = false;
        return result;
    }
}

public class ExpressionMetaFn : clojure.lang.AFunction
{
    internal static readonly Keyword SuitKey;
    internal static readonly Keyword StartLineKey;
    internal static readonly Keyword SourceSpanKey;
    internal static readonly Keyword HideBottomCardsKey;
    internal static readonly Keyword BottomCardsKey;
    internal static readonly Keyword EndColumnKey;
    internal static readonly Keyword ColumnKey;
    internal static readonly Keyword TakeBottomKey;
    internal static readonly Keyword ValidSuitsKey;
    internal static readonly Keyword LineKey;
    internal static readonly Keyword PublicKey;
    internal static readonly Keyword NextActKey;
    internal static readonly Keyword CardsKey;
    internal static readonly Keyword EndLineKey;
    internal static readonly Keyword StartColumnKey;
    internal static readonly Var OrderByStrengthVar;
    internal static readonly Var NotVar;
    internal static readonly Var SeqVar;
    internal static readonly Var MapVar;
    internal static readonly Var EqualsVar;
    internal static readonly Var SeqPredVar;

    static ExpressionMetaFn()
    {
        SuitKey = Keyword.intern(null, "suit");
        StartLineKey = Keyword.intern(null, "start-line");
        SourceSpanKey = Keyword.intern(null, "source-span");
        HideBottomCardsKey = Keyword.intern(null, "hide-bottom-cards?");
        BottomCardsKey = Keyword.intern(null, "bottom-cards");
        EndColumnKey = Keyword.intern(null, "end-column");
        ColumnKey = Keyword.intern(null, "column");
        TakeBottomKey = Keyword.intern(null, "take-bottom");
        ValidSuitsKey = Keyword.intern(null, "valid-suits");
        LineKey = Keyword.intern(null, "line");
        PublicKey = Keyword.intern(null, "public?");
        NextActKey = Keyword.intern(null, "next-act");
        CardsKey = Keyword.intern(null, "cards");
        EndLineKey = Keyword.intern(null, "end-line");
        StartColumnKey = Keyword.intern(null, "start-column");
        OrderByStrengthVar = RT.var("nornerio.eqw.trump", "order-by-strength");
        NotVar = RT.var("clojure.core", "not");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public ExpressionMetaFn()
    {
    }
    /// <summary>
    /// While the boss is to take the bottom, the one move takes the bottom cards (public unless the
    /// rules hide them); otherwise one move per valid suit, ordered by strength.
    /// </summary>
    public override object invoke(object stateArg, object pos)
    {
        object stateIsSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(stateArg);
        object state = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)stateArg)) : stateArg;
        // A state with no :next-act compares null against :take-bottom, which is false, so it gets
        // the suit moves.
        object isTakeBottom = ((IFn)EqualsVar.getRawRoot()).invoke(RT.get(state, NextActKey), TakeBottomKey);
        if (isTakeBottom is bool ? (bool)isTakeBottom : isTakeBottom != null)
        {
            // :public? is the negation of :hide-bottom-cards?, so a state without that flag makes
            // the bottom cards public. The result is a vector holding exactly one move.
            return RT.vector(RT.mapUniqueKeys(CardsKey, RT.get(state, BottomCardsKey), PublicKey, ((IFn)NotVar.getRawRoot()).invoke(RT.get(state, HideBottomCardsKey))));
        }
        // map is lazy and yields one {:suit s} per element of :valid-suits, in that collection's
        // own order. An empty or missing :valid-suits gives order-by-strength no moves to order.
        return ((IFn)OrderByStrengthVar.getRawRoot()).invoke(state, ((IFn)MapVar.getRawRoot()).invoke(new SuitMapFn(), RT.get(state, ValidSuitsKey)));
    }

    public override bool HasArity(int arity)
    {
        bool result = true;
        if (arity != 2)
            result = false;
        return result;
    }
}

namespace nornerio.eqw
{
    public static class trump_expr_19
    {
        public static void eval()
        {
        }
    }
}
