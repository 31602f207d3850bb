/*
 * Two-argument function that applies entity to a prop's :prop/seed value when that key is present,
 * and returns the prop unchanged otherwise.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public class SeedEntityUpdater : clojure.lang.AFunction {
    // :prop/seed
    internal static Keyword PropSeedKey;
    // 'clojure.core/contains?
    internal static Var ContainsVar;
    // 'clojure.core/update
    internal static Var UpdateVar;
    static SeedEntityUpdater() {
        PropSeedKey = Keyword.intern("prop", "seed");
        ContainsVar = RT.var("clojure.core", "contains?");
        UpdateVar = RT.var("clojure.core", "update");
    }
    public SeedEntityUpdater() {}

    public override Object invoke(Object prop, Object entity) {
    Object target = prop;
    Object hasSeed = ((IFn)(Object)ContainsVar.getRawRoot()).invoke(prop, PropSeedKey);
    // contains? tests for the key, not the value, so a seed mapped to nil is still updated. update
    // calls entity on the current seed: for example, entity inc on {:prop/seed 1} gives
    // {:prop/seed 2}.
    return ((hasSeed is bool) ? (bool)hasSeed : hasSeed != null) ? ((IFn)(Object)UpdateVar.getRawRoot()).invoke(target, PropSeedKey, entity) : target;
    }

    public override bool HasArity(int arity) {
    if(arity != 2) { return false; }
    return true;
    }
}
