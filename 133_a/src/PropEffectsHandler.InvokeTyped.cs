using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public partial class PropEffectsHandler : clojure.lang.AFunction {
    /// <summary>
    /// Uses the prop :prop/id of :user/name: the prop must exist, belong to the user and be ok. Its
    /// :prop/used-at is set to now (by cas, so a prop is used once) and each of its rewards adds its
    /// effects, given the request's :use/context.
    /// </summary>
    public APersistentMap invokeTyped(Object context, Object request) {
    Object isContextSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(context);
    Object contextMap = ((isContextSeq is bool) ? (bool)isContextSeq : isContextSeq != null) ? PersistentHashMap.create((ISeq)(Object)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq)context)) : context;
    Object propById = RT.get(contextMap, KwProp);
    Object now = RT.get(contextMap, KwNow);
    Object isRequestSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(request);
    Object requestMap = ((isRequestSeq is bool) ? (bool)isRequestSeq : isRequestSeq != null) ? PersistentHashMap.create((ISeq)(Object)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq)request)) : request;
    Object propId = RT.get(requestMap, KwPropId);
    Object userName = RT.get(requestMap, KwUserName);
    Object useContext = RT.get(requestMap, KwUseContext);
    Object eid = RT.vector(KwPropId, propId);
    Object prop = ((IFn)propById).invoke(propId);
    IFn assertEx = (IFn)(Object)AssertExVar.getRawRoot();
    assertEx.invoke(prop, RT.mapUniqueKeys(KwReason, KwNotFound, KwPropId, propId));
    Object owner = RT.get(prop, KwPropOwner);
    assertEx.invoke(((IFn)(Object)EqualsVar.getRawRoot()).invoke(userName, owner), RT.mapUniqueKeys(KwReason, KwNotOwner, KwPropOwner, owner, KwUserName, userName));
    Object status = RT.get(prop, KwPropStatus);
    assertEx.invoke(((IFn)(Object)EqualsVar.getRawRoot()).invoke(KwStatusOk, status), RT.mapUniqueKeys(KwReason, KwStatusNotOk, KwPropStatus, status));
    RewardEffectClosure rewardEffect = new RewardEffectClosure();
    rewardEffect.prop = prop;
    rewardEffect.context = contextMap;
    rewardEffect.Channel = useContext;
    Object rewardEffects = ((IFn)(Object)MapVar.getRawRoot()).invoke(rewardEffect, RT.get(prop, KwPropRewards));
    // The used-at effect comes first; the rewards' effects of the same type are concatenated after it.
    Object effects = ((IFn)(Object)ApplyVar.getRawRoot()).invoke(MergeWithVar.getRawRoot(), ConcatVar.getRawRoot(), RT.mapUniqueKeys(KwDb, RT.vector(RT.vector(KwDbCas, eid, KwPropUsedAt, RT.get(prop, KwPropUsedAt), now))), rewardEffects);
    return (APersistentMap)(Object)RT.mapUniqueKeys(KwResponse, RT.mapUniqueKeys(KwDbEid, eid), KwEffects, effects);
    }
}
