using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public partial class GeneratePropFn : clojure.lang.AFunction {
    /// <summary>
    /// Generates a prop of the seed :seed/id for :user/name without payment: the seed must exist,
    /// the owner must be under the category's own limit and the prop must have rewards. The prop is
    /// written through the :seed.fn/buy transaction; the response is its :db/eid.
    /// </summary>
    public APersistentMap invokeTyped(Object context, Object request) {
    Object isContextSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(context);
    Object contextMap = ((isContextSeq is bool) ? (bool)isContextSeq : isContextSeq != null) ? PersistentHashMap.create((ISeq)(Object)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
    Object entity = RT.get(contextMap, KwEntity);
    Object useableProps = RT.get(contextMap, KwUseableProps);
    Object inEffectUsedProps = RT.get(contextMap, KwInEffectUsedProps);
    Object isRequestSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(request);
    Object requestMap = ((isRequestSeq is bool) ? (bool)isRequestSeq : isRequestSeq != null) ? PersistentHashMap.create((ISeq)(Object)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq)request)) : request;
    Object seedId = RT.get(requestMap, KwSeedId);
    Object userName = RT.get(requestMap, KwUserName);
    Object seed = ((IFn)entity).invoke(RT.vector(KwSeedId, seedId));
    ((IFn)(Object)AssertExVar.getRawRoot()).invoke(seed, RT.mapUniqueKeys(KwReason, KwNotFound, KwSeedId, seedId));
    ((IFn)(Object)AssertLimitVar.getRawRoot()).invoke(useableProps, inEffectUsedProps, userName, seed);
    // The context is the options of seed->prop: it gives the time and the id function.
    Object prop = ((IFn)(Object)SeedToPropVar.getRawRoot()).invoke(userName, seed, contextMap);
    ((IFn)(Object)AssertExVar.getRawRoot()).invoke(((IFn)(Object)NotEmptyVar.getRawRoot()).invoke(RT.get(prop, KwPropRewards)), RT.mapUniqueKeys(KwReason, KwNotGenerateRewards, KwSeedId, seedId, KwSeedRewardExpr, RT.get(seed, KwSeedRewardExpr)));
    return (APersistentMap)(Object)RT.mapUniqueKeys(KwResponse, RT.mapUniqueKeys(KwDbEid, RT.vector(KwPropId, RT.get(prop, KwPropId))), KwEffects, RT.mapUniqueKeys(KwDb, RT.vector(RT.vector(KwSeedFnBuy, prop, seedId))));
    }
}
