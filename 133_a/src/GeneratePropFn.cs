/*
 * A two-argument Clojure function object whose keywords and vars are interned once, in the static
 * constructor, and shared by every instance. invoke hands the context and request unchanged to
 * invokeTyped, and HasArity accepts only that one arity.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public partial class GeneratePropFn : clojure.lang.AFunction {
    // :response
    internal static Keyword KwResponse;
    // :db/eid
    internal static Keyword KwDbEid;
    // :in-effect-used-props
    internal static Keyword KwInEffectUsedProps;
    // :prop/id
    internal static Keyword KwPropId;
    // :seed/reward-expr
    internal static Keyword KwSeedRewardExpr;
    // :db
    internal static Keyword KwDb;
    // :seed.fn/buy
    internal static Keyword KwSeedFnBuy;
    // :seed/id
    internal static Keyword KwSeedId;
    // :reason
    internal static Keyword KwReason;
    // :prop/rewards
    internal static Keyword KwPropRewards;
    // :not-generate-rewards
    internal static Keyword KwNotGenerateRewards;
    // :not-found
    internal static Keyword KwNotFound;
    // :effects
    internal static Keyword KwEffects;
    // :user/name
    internal static Keyword KwUserName;
    // :useable-props
    internal static Keyword KwUseableProps;
    // :entity
    internal static Keyword KwEntity;
    // 'nornerio.prop.operations/assert-limit
    internal static Var AssertLimitVar;
    // 'clojure.core/not-empty
    internal static Var NotEmptyVar;
    // 'nornerio.prop.core/seed->prop
    internal static Var SeedToPropVar;
    // 'clojure.core/seq
    internal static Var SeqVar;
    // 'clojure.core/seq?
    internal static Var IsSeqVar;
    // 'nornerio.prop.operations/assert-ex
    internal static Var AssertExVar;
    /// <summary>
    /// Keywords and vars are resolved once, when the type is initialized.
    /// </summary>
    static GeneratePropFn() {
        // Keyword.intern returns the single shared keyword for a name, so these fields are the
        // same objects as keywords built elsewhere. For example, KwPropId is identical to any
        // other :prop/id.
        KwResponse = Keyword.intern((string)null, "response");
        KwDbEid = Keyword.intern("db", "eid");
        KwInEffectUsedProps = Keyword.intern((string)null, "in-effect-used-props");
        KwPropId = Keyword.intern("prop", "id");
        KwSeedRewardExpr = Keyword.intern("seed", "reward-expr");
        KwDb = Keyword.intern((string)null, "db");
        KwSeedFnBuy = Keyword.intern("seed.fn", "buy");
        KwSeedId = Keyword.intern("seed", "id");
        KwReason = Keyword.intern((string)null, "reason");
        KwPropRewards = Keyword.intern("prop", "rewards");
        KwNotGenerateRewards = Keyword.intern((string)null, "not-generate-rewards");
        KwNotFound = Keyword.intern((string)null, "not-found");
        KwEffects = Keyword.intern((string)null, "effects");
        KwUserName = Keyword.intern("user", "name");
        KwUseableProps = Keyword.intern((string)null, "useable-props");
        KwEntity = Keyword.intern((string)null, "entity");
        // RT.var interns the var, and the field holds the Var itself rather than its value. A
        // later redefinition of assert-limit or seed->prop is therefore still seen whenever the
        // root is read.
        AssertLimitVar = RT.var("nornerio.prop.operations", "assert-limit");
        NotEmptyVar = RT.var("clojure.core", "not-empty");
        SeedToPropVar = RT.var("nornerio.prop.core", "seed->prop");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        AssertExVar = RT.var("nornerio.prop.operations", "assert-ex");
    }
    /// <summary>
    /// The fields here are static and set by the type initializer, so construction needs no
    /// arguments.
    /// </summary>
    public GeneratePropFn() {}

    /// <summary>
    /// Takes a context and a request and passes both to the typed implementation.
    /// </summary>
    public override Object invoke(Object context, Object request) {
    // Nothing is checked here; any two-argument call reaches invokeTyped exactly as given.
    return invokeTyped(context, request);
    }

    public override bool HasArity(int arity) {
    // Only arity 2 is reported: HasArity(2) is true, while HasArity(1) and HasArity(3) are false,
    // matching the single invoke overload.
    if(arity != 2) { return false; }
    return true;
    }
}
