/*
 * One-argument closure applied per prop by map. Its fields user, now, UserInfo and entity must be
 * set before it is called, since invoke passes them straight into the chain fill-prop, then
 * with-prop-owner, then extract-prop-seed.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public class PropSeedExtractor : clojure.lang.AFunction {
    // 'nornerio.prop.operations/extract-prop-seed
    internal static Var ExtractPropSeedVar;
    // 'nornerio.prop.core/with-prop-owner
    internal static Var WithPropOwnerVar;
    // 'nornerio.prop.core/fill-prop
    internal static Var FillPropVar;
  internal Object user;
  internal Object now;
  internal Object UserInfo;
  internal Object entity;
    static PropSeedExtractor() {
        ExtractPropSeedVar = RT.var("nornerio.prop.operations", "extract-prop-seed");
        WithPropOwnerVar = RT.var("nornerio.prop.core", "with-prop-owner");
        FillPropVar = RT.var("nornerio.prop.core", "fill-prop");
    }
    public PropSeedExtractor() {}

    public override Object invoke(Object prop) {
    // The innermost call runs first: fill-prop receives the prop with user and now,
    // with-prop-owner adds UserInfo to that result, and extract-prop-seed receives the outcome
    // together with entity. Any field left unset arrives as nil.
    return ((IFn)(Object)ExtractPropSeedVar.getRawRoot()).invoke(((IFn)(Object)WithPropOwnerVar.getRawRoot()).invoke(((IFn)(Object)FillPropVar.getRawRoot()).invoke(prop, user, now), UserInfo), entity);
    }

    public override bool HasArity(int arity) {
    if(arity != 1) { return false; }
    return true;
    }
}
