/*
 * Builds the response that lists a user's useable props. From the context it takes :user/info,
 * :useable-props, :now and :entity, and from the request it takes :user/name. It looks up the
 * user, fetches that user's props, and maps a PropSeedExtractor holding the user, now, info and
 * entity over them. The result is a map whose only key is :response.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public class UseablePropsBuilder : clojure.lang.AFunction {
    // :response
    internal static Keyword KwResponse;
    // :now
    internal static Keyword KwNow;
    // :user/name
    internal static Keyword KwUserName;
    // :useable-props
    internal static Keyword KwUseableProps;
    // :entity
    internal static Keyword KwEntity;
    // :user/info
    internal static Keyword KwUserInfo;
    // 'nornerio.prop.operations/extract-prop-seed
    internal static Var ExtractPropSeedVar;
    // 'nornerio.prop.core/with-prop-owner
    internal static Var WithPropOwnerVar;
    // 'clojure.core/seq
    internal static Var SeqVar;
    // 'clojure.core/map
    internal static Var MapVar;
    // 'clojure.core/seq?
    internal static Var IsSeqVar;
    // 'nornerio.prop.core/fill-prop
    internal static Var FillPropVar;
    static UseablePropsBuilder() {
        KwResponse = Keyword.intern((string)null, "response");
        KwNow = Keyword.intern((string)null, "now");
        KwUserName = Keyword.intern("user", "name");
        KwUseableProps = Keyword.intern((string)null, "useable-props");
        KwEntity = Keyword.intern((string)null, "entity");
        KwUserInfo = Keyword.intern("user", "info");
        ExtractPropSeedVar = RT.var("nornerio.prop.operations", "extract-prop-seed");
        WithPropOwnerVar = RT.var("nornerio.prop.core", "with-prop-owner");
        SeqVar = RT.var("clojure.core", "seq");
        MapVar = RT.var("clojure.core", "map");
        IsSeqVar = RT.var("clojure.core", "seq?");
        FillPropVar = RT.var("nornerio.prop.core", "fill-prop");
    }
    public UseablePropsBuilder() {}

    public override APersistentMap invokeTyped(Object context, Object request) {
    Object contextArg = context;
    Object isContextSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(contextArg);
    // A seq argument such as (:now t) is read as keyword arguments and turned into a hash map,
    // while a plain map is used as it is. The request gets the same treatment below.
    Object contextMap = ((isContextSeq is bool) ? (bool)isContextSeq : isContextSeq != null) ? PersistentHashMap.create((ISeq)(Object)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq)contextArg)) : contextArg;
    Object userInfo = RT.get(contextMap, KwUserInfo);
    Object useableProps = RT.get(contextMap, KwUseableProps);
    Object now = RT.get(contextMap, KwNow);
    Object entity = RT.get(contextMap, KwEntity);
    Object requestArg = request;
    Object isRequestSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(requestArg);
    Object requestMap = ((isRequestSeq is bool) ? (bool)isRequestSeq : isRequestSeq != null) ? PersistentHashMap.create((ISeq)(Object)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq)requestArg)) : requestArg;
    Object userName = RT.get(requestMap, KwUserName);
    // This is a two-slot array for one key and its value. entries refers to the same array, so
    // writing entries[1] fills in the value for :response.
    Object[] responseEntries = new Object[2];
    responseEntries[0] = KwResponse;
    Object[] entries = responseEntries;
    int index = 1;
    // userInfo and useableProps are both called as functions with the user name, so each must be
    // an IFn such as a map or fn. A nil value fails at that call.
    Object user = ((IFn)userInfo).invoke(userName);
    IFn mapFn = (IFn)(Object)MapVar.getRawRoot();
      // The fields are set right after construction, before map can call the extractor.
      PropSeedExtractor extractor = new PropSeedExtractor();
      extractor.user = user;
      extractor.now = now;
      extractor.UserInfo = userInfo;
      extractor.entity = entity;
    // map is lazy, so the extractor runs only as the response is read. For example, useableProps
    // {"a" [p1 p2]} with the name "a" gives a seq of two extracted seeds.
    entries[index] = mapFn.invoke(extractor, ((IFn)useableProps).invoke(userName));
    return (APersistentMap)(Object)RT.mapUniqueKeys(responseEntries);
    }

    public override Object invoke(Object context, Object request) {
    return invokeTyped(context, request);
    }

    public override bool HasArity(int arity) {
    if(arity != 2) { return false; }
    return true;
    }
}
