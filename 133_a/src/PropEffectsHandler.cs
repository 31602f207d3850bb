/*
 * Two-argument function on a context and a request. Its invoke hands both values unchanged to
 * invokeTyped, and its HasArity accepts only that count. The static constructor fills the static
 * fields with keywords and vars, among them :response, :effects, :db.fn/cas, reward-effect and
 * merge-with. This happens once, when the type is first used, so later calls reuse the same
 * objects instead of looking them up again.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public partial class PropEffectsHandler : clojure.lang.AFunction {
    // :response
    internal static Keyword KwResponse;
    // :db/eid
    internal static Keyword KwDbEid;
    // :use/context
    internal static Keyword KwUseContext;
    // :status-not-ok
    internal static Keyword KwStatusNotOk;
    // :prop/status
    internal static Keyword KwPropStatus;
    // :not-owner
    internal static Keyword KwNotOwner;
    // :prop/id
    internal static Keyword KwPropId;
    // :now
    internal static Keyword KwNow;
    // :prop/used-at
    internal static Keyword KwPropUsedAt;
    // :db
    internal static Keyword KwDb;
    // :prop/owner
    internal static Keyword KwPropOwner;
    // :prop.status/ok
    internal static Keyword KwStatusOk;
    // :reason
    internal static Keyword KwReason;
    // :prop/rewards
    internal static Keyword KwPropRewards;
    // :not-found
    internal static Keyword KwNotFound;
    // :effects
    internal static Keyword KwEffects;
    // :user/name
    internal static Keyword KwUserName;
    // :prop
    internal static Keyword KwProp;
    // :db.fn/cas
    internal static Keyword KwDbCas;
    // 'nornerio.prop.effect/reward-effect
    internal static Var RewardEffectVar;
    // 'clojure.core/apply
    internal static Var ApplyVar;
    // 'clojure.core/concat
    internal static Var ConcatVar;
    // 'clojure.core/seq
    internal static Var SeqVar;
    // 'clojure.core/map
    internal static Var MapVar;
    // 'clojure.core/=
    internal static Var EqualsVar;
    // 'clojure.core/seq?
    internal static Var IsSeqVar;
    // 'clojure.core/merge-with
    internal static Var MergeWithVar;
    // 'nornerio.prop.operations/assert-ex
    internal static Var AssertExVar;
    static PropEffectsHandler() {
        // Keyword.intern returns one shared instance per namespace and name, so these compare by
        // reference with keywords read from data. A null namespace gives an unqualified keyword
        // such as :response.
        KwResponse = Keyword.intern((string)null, "response");
        KwDbEid = Keyword.intern("db", "eid");
        KwUseContext = Keyword.intern("use", "context");
        KwStatusNotOk = Keyword.intern((string)null, "status-not-ok");
        KwPropStatus = Keyword.intern("prop", "status");
        KwNotOwner = Keyword.intern((string)null, "not-owner");
        KwPropId = Keyword.intern("prop", "id");
        KwNow = Keyword.intern((string)null, "now");
        KwPropUsedAt = Keyword.intern("prop", "used-at");
        KwDb = Keyword.intern((string)null, "db");
        KwPropOwner = Keyword.intern("prop", "owner");
        KwStatusOk = Keyword.intern("prop.status", "ok");
        KwReason = Keyword.intern((string)null, "reason");
        KwPropRewards = Keyword.intern("prop", "rewards");
        KwNotFound = Keyword.intern((string)null, "not-found");
        KwEffects = Keyword.intern((string)null, "effects");
        KwUserName = Keyword.intern("user", "name");
        KwProp = Keyword.intern((string)null, "prop");
        KwDbCas = Keyword.intern("db.fn", "cas");
        // RT.var finds or creates each var by namespace and name without reading its value.
        // Resolving reward-effect and assert-ex here therefore does not need those namespaces to
        // have set their roots yet.
        RewardEffectVar = RT.var("nornerio.prop.effect", "reward-effect");
        ApplyVar = RT.var("clojure.core", "apply");
        ConcatVar = RT.var("clojure.core", "concat");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        EqualsVar = RT.var("clojure.core", "=");
        IsSeqVar = RT.var("clojure.core", "seq?");
        MergeWithVar = RT.var("clojure.core", "merge-with");
        AssertExVar = RT.var("nornerio.prop.operations", "assert-ex");
    }
    public PropEffectsHandler() {}

    /// <summary>
    /// Forwarding means the untyped IFn entry point and the typed one always return the same value.
    /// </summary>
    public override Object invoke(Object context, Object request) {
    return invokeTyped(context, request);
    }

    /// <summary>
    /// Only two arguments are reported as supported, matching the single invoke overload defined in
    /// this class.
    /// </summary>
    public override bool HasArity(int arity) {
    if(arity != 2) { return false; }
    return true;
    }
}
