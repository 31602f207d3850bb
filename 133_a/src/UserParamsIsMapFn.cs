/*
 * Predicate of one argument that defers to clojure.core/map?, looking up the var root on every
 * invocation. HasArity reports true only for arity 1.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public class UserParamsIsMapFn : clojure.lang.AFunction {
    // 'clojure.core/map?
    internal static Var MapPredVar;
    static UserParamsIsMapFn() {
        MapPredVar = RT.var("clojure.core", "map?");
    }
    public UserParamsIsMapFn() {}

    public override Object invoke(Object value) {
    return ((IFn)(Object)MapPredVar.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity) {
    if(arity != 1) { return false; }
    return true;
    }
}
