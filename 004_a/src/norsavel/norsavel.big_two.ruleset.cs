/*
 * Sets up the norsavel.big-two.ruleset namespace and defines the function objects its definitions
 * call. EvaluateNamespace switches into the namespace with doc metadata and resets that metadata
 * on the Namespace object. It then uses RequireLibsFn to refer clojure.core and alias the card and
 * combination-type namespaces. Finally it runs RegisterRulesetLibFn inside an STM transaction to
 * add the namespace to *loaded-libs*. CustomRulesFn builds a rules map by merging default-rules,
 * an optional custom deck and the caller's options, in that order. Static constructors cache most
 * Var and Keyword lookups, so each is resolved once per type rather than per call.
 */
using System;
using clojure.lang;

public class RequireLibsFn : AFunction
{

    #region C#

    /// <summary>
    /// Only the Var objects are cached here; invoke reads their roots at call time, so a later
    /// change to the root of refer or require is still picked up.
    /// </summary>
    static RequireLibsFn()
    {
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    internal static Var ReferVar;

    internal static Var RequireVar;

    #endregion

    #region Clojure

    /// <summary>
    /// Refers clojure.core and requires the card and combination-type namespaces the rules are
    /// built from.
    /// </summary>
    public override object invoke()
    {
        // The empty frame pushed here is popped in finally, so the binding stack stays balanced
        // even when refer or require throws.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)ReferVar.getRawRoot()).invoke(Symbol.intern(null, "clojure.core"));
            // Each vector has the form [namespace :as alias], so the card namespace becomes
            // reachable as card/ and the combination-type namespace as t/. Whatever require
            // returns becomes this function's result.
            return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "norsavel.poker-utils.card"), Keyword.intern(null, "as"), Symbol.intern(null, "card")), RT.vector(Symbol.intern(null, "norsavel.big-two.combination.type"), Keyword.intern(null, "as"), Symbol.intern(null, "t")));
        }
        finally
        {
            Var.popThreadBindings();
        }
    }

    /// <summary>
    /// Only a zero-argument call is supported.
    /// </summary>
    public override bool HasArity(int required)
    {
        if (required == 0)
        {
            return true;
        }
        return false;
    }

    #endregion
}

public class RegisterRulesetLibFn : AFunction
{

    #region C#

    static RegisterRulesetLibFn()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    /// <summary>
    /// Roots are read on each call, as with RequireLibsFn.
    /// </summary>
    internal static Var DerefVar;

    internal static Var CommuteVar;

    internal static Var ConjVar;

    #endregion

    #region Clojure

    public override bool HasArity(int required)
    {
        if (required == 0)
        {
            return true;
        }
        return false;
    }

    public override object invoke()
    {
        // commute applies conj to the *loaded-libs* ref, adding the namespace symbol with its doc
        // metadata. Clojure's commute throws when no transaction is running, which is why
        // EvaluateNamespace calls this through runInTransaction.
        return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), ((IObj)Symbol.intern(null, "norsavel.big-two.ruleset")).withMeta((IPersistentMap)new PersistentArrayMap(new object[]
        {
            Keyword.intern(null, "doc"),
            "## Motivation\n\n  Presents different rule sets.\n\n  The supported rule sets are:\n  - default"
        })));
    }

    #endregion
}

namespace norsavel
{
    public static class big_two_expr_1
    {
        /// <summary>
        /// Order matters: in-ns must create the namespace before Namespace.find can return it for
        /// resetMeta, and the requires must run inside that namespace so the aliases land there.
        /// </summary>
        public static void EvaluateNamespace()
        {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(((IObj)Symbol.intern(null, "norsavel.big-two.ruleset")).withMeta((IPersistentMap)new PersistentArrayMap(new object[]
            {
                Keyword.intern(null, "doc"),
                "## Motivation\n\n  Presents different rule sets.\n\n  The supported rule sets are:\n  - default"
            })));
            ((AReference)Namespace.find((Symbol)((IObj)Symbol.intern(null, "norsavel.big-two.ruleset")).withMeta((IPersistentMap)new PersistentArrayMap(new object[]
            {
                Keyword.intern(null, "doc"),
                "## Motivation\n\n  Presents different rule sets.\n\n  The supported rule sets are:\n  - default"
            })))).resetMeta(new PersistentArrayMap(new object[]
            {
                Keyword.intern(null, "doc"),
                "## Motivation\n\n  Presents different rule sets.\n\n  The supported rule sets are:\n  - default"
            }));
            ((IFn)new RequireLibsFn()).invoke();
            // Symbol equality ignores metadata, so only the names are compared; registration runs
            // for any namespace other than clojure.core.
            if (!((Symbol)((IObj)Symbol.intern(null, "norsavel.big-two.ruleset")).withMeta((IPersistentMap)new PersistentArrayMap(new object[]
            {
                Keyword.intern(null, "doc"),
                "## Motivation\n\n  Presents different rule sets.\n\n  The supported rule sets are:\n  - default"
            }))).Equals(Symbol.intern(null, "clojure.core")))
            {
                // runInTransaction supplies the transaction that the commute inside
                // RegisterRulesetLibFn needs.
                LockingTransaction.runInTransaction(new RegisterRulesetLibFn());
            }
        }
    }
}

public partial class GameOptionsFn : RestFn
{

    #region C#

    /// <summary>
    /// Keyword.intern returns the same instance for the same name, so these fields match keys in
    /// option maps by identity.
    /// </summary>
    static GameOptionsFn()
    {
        PenaltyCardKey = Keyword.intern(null, "penalty-card");
        DeckKey = Keyword.intern(null, "deck");
        PenaltySingleKey = Keyword.intern(null, "penalty-single");
        OnTableKey = Keyword.intern(null, "on-table");
        FinalKey = Keyword.intern(null, "final");
        NbPlayersKey = Keyword.intern(null, "nb-players");
        ShuffleKey = Keyword.intern(null, "shuffle?");
        ScoreStrategyKey = Keyword.intern(null, "score-strategy");
        StartCardKey = Keyword.intern(null, "start-card");
        RoundsKey = Keyword.intern(null, "rounds");
        StartPosKey = Keyword.intern(null, "start-pos");
        RemainKey = Keyword.intern(null, "remain");
        TypesDefKey = Keyword.intern(null, "types-def");
        BeatEachOtherKey = Keyword.intern(null, "beat-each-other");
        NthVar = RT.var("clojure.core", "nth");
        DefaultTypesDefVar = RT.var("norsavel.big-two.combination.type", "default-types-def");
        CardVar = RT.var("norsavel.poker-utils.card", "card");
        StrVar = RT.var("clojure.core", "str");
        FullDeckVar = RT.var("norsavel.poker-utils.card", "full-deck");
    }

    internal static Keyword PenaltyCardKey;

    internal static Keyword DeckKey;

    internal static Keyword PenaltySingleKey;

    internal static Keyword OnTableKey;

    internal static Keyword FinalKey;

    internal static Keyword NbPlayersKey;

    internal static Keyword ShuffleKey;

    internal static Keyword ScoreStrategyKey;

    internal static Keyword StartCardKey;

    internal static Keyword RoundsKey;

    internal static Keyword StartPosKey;

    internal static Keyword RemainKey;

    internal static Keyword TypesDefKey;

    internal static Keyword BeatEachOtherKey;

    internal static Var NthVar;

    internal static Var DefaultTypesDefVar;

    internal static Var CardVar;

    internal static Var StrVar;

    internal static Var FullDeckVar;

    #endregion

    #region Clojure

    /// <summary>
    /// Any non-negative count is accepted. With getRequiredArity at 0, RestFn packs every argument
    /// into the seq that doInvoke receives.
    /// </summary>
    public override bool HasArity(int args)
    {
        if (args < 0)
        {
            return false;
        }
        return true;
    }

    public override int getRequiredArity()
    {
        return 0;
    }

    public override object doInvoke(object args)
    {
        // The packed rest arguments are cast to ISeq and passed on to invokeTyped.
        return invokeTyped((ISeq)args);
    }

    #endregion
}

public class StrToCardsFn : AFunction
{

    #region C#

    static StrToCardsFn()
    {
        StrToCardsVar = RT.var("norsavel.poker-utils.card", "str->cards");
    }

    internal static Var StrToCardsVar;

    #endregion

    #region Clojure

    public override bool HasArity(int required)
    {
        if (required == 2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Forwards both arguments unchanged to norsavel.poker-utils.card/str-&gt;cards and returns its
    /// result.
    /// </summary>
    public override object invoke(object args, object args2)
    {
        return ((IFn)StrToCardsVar.getRawRoot()).invoke(args, args2);
    }

    #endregion
}

public class CustomRulesFn : AFunction
{

    #region C#

    static CustomRulesFn()
    {
        CustomStrCardsKey = Keyword.intern(null, "custom-str-cards");
        DeckKey = Keyword.intern(null, "deck");
        RandCardIdKey = Keyword.intern(null, "rand-card-id?");
        DefaultRulesVar = RT.var("norsavel.big-two.ruleset", "default-rules");
        MergeVar = RT.var("clojure.core", "merge");
        StrVar = RT.var("clojure.core", "str");
        CustomCardsDeckVar = RT.var("norsavel.big-two.ruleset", "custom-cards-deck");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    internal static Keyword CustomStrCardsKey;

    internal static Keyword DeckKey;

    internal static Keyword RandCardIdKey;

    internal static Var DefaultRulesVar;

    internal static Var MergeVar;

    internal static Var StrVar;

    internal static Var CustomCardsDeckVar;

    internal static Var SeqVar;

    internal static Var SeqPredVar;

    #endregion

    #region Clojure

    /// <summary>
    /// Accepts either a map or a seq of alternating keys and values, and returns the merged rules
    /// map.
    /// </summary>
    public override object invoke(object opts)
    {
        object options = opts;
        object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(options);
        // A seq such as (:rand-card-id? true :custom-str-cards s) becomes the map {:rand-card-id?
        // true, :custom-str-cards s}; a map or nil is used as is. The Boolean test follows Clojure
        // truthiness: false and null count as false, and every other value as true.
        object optionsMap = (isSeq is Boolean ? (Boolean)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)opts)) : opts;
        object userOptions = optionsMap;
        object randCardId = RT.get(optionsMap, RandCardIdKey);
        object customStrCards = RT.get(optionsMap, CustomStrCardsKey);
        IFn merge = (IFn)MergeVar.getRawRoot();
        // default-rules receives the rand-card-id? value, which is null when the key is absent.
        object defaultRules = ((IFn)DefaultRulesVar.getRawRoot()).invoke(randCardId);
        object customCardsTest = customStrCards;
        object deckOverride;
        // When custom-str-cards is absent or false, no deck override is built. merge treats the
        // null map as empty, so the defaults stand.
        if (!(customStrCards is Boolean ? ((Boolean)customCardsTest) : customCardsTest != null))
        {
            deckOverride = null;
        }
        else
        {
            object randCardIdTest = randCardId;
            // When rand-card-id? is truthy, a fresh GUID string goes to custom-cards-deck, so each
            // call passes a different value; otherwise null is passed.
            object cardIdPrefix = (randCardId is Boolean ? ((Boolean)randCardIdTest) : randCardIdTest != null) ? ((IFn)StrVar.getRawRoot()).invoke(Guid.NewGuid()) : null;
            deckOverride = new PersistentArrayMap(new object[]
            {
                DeckKey,
                ((IFn)CustomCardsDeckVar.getRawRoot()).invoke(customStrCards, cardIdPrefix)
            });
        }
        // Later maps win on key conflicts: user options override the custom deck, and the custom
        // deck overrides the defaults. For example, a caller's own :deck replaces the deck built
        // from custom-str-cards. The :custom-str-cards and :rand-card-id? keys also carry into the
        // result.
        return merge.invoke(defaultRules, deckOverride, userOptions);
    }

    /// <summary>
    /// Only one-argument calls are accepted, so options must arrive as a single map or seq.
    /// </summary>
    public override bool HasArity(int required)
    {
        if (required == 1)
        {
            return true;
        }
        return false;
    }

    #endregion
}
