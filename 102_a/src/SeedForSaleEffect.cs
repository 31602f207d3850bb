/*
 * Turns a seed-for-sale reply into a transaction replacing the stored ::seeds map with one built
 * only from the reply, keyed by each seed's :seed/id; the context is not read.
 */
using clojure.lang;

public class SeedForSaleEffect : AFunction {
    internal static Keyword SeedsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "seeds");
    internal static Keyword SeedIdKey = Keyword.intern("seed", "id");
    internal static Keyword SeedForSaleKey = Keyword.intern("seed", "for-sale");
    internal static Keyword DbAssocKey = Keyword.intern("db", "assoc");
    internal static Keyword DbTxKey = Keyword.intern((string)null, "db-tx");
    internal static Var IntoFn = RT.var("clojure.core", "into");
    internal static Var JuxtFn = RT.var("clojure.core", "juxt");
    internal static Var IdentityFn = RT.var("clojure.core", "identity");
    internal static Var SingleValidRespFn = RT.var("nornerio.data-sync.sync-source.prop", "single-valid-resp");
    internal static Var MapFn = RT.var("clojure.core", "map");

    /// <summary>
    /// Dispatch passes context and event, so only arity two is accepted.
    /// </summary>
    /// <summary>
    /// The seeds a seed-for-sale reply lists become the seeds kept, by :seed/id.
    /// </summary>
    public override object invoke(object ctx, object ev) {
        object seeds = ((IFn)SingleValidRespFn.getRawRoot()).invoke(ev, SeedForSaleKey);
        // Only nil or false skips; an empty list is truthy and so sets the stored seeds to {}.
        if (!RT.booleanCast(seeds))
            return null;
        // Example: reply [{:seed/id 3} {:seed/id 4}] gives {3 {:seed/id 3}, 4 {:seed/id 4}}; with
        // duplicate ids the later seed wins.
        object byId = ((IFn)IntoFn.getRawRoot()).invoke(PersistentArrayMap.EMPTY, ((IFn)MapFn.getRawRoot()).invoke(((IFn)JuxtFn.getRawRoot()).invoke(SeedIdKey, IdentityFn.getRawRoot()), seeds));
        // A single :db/assoc of the whole map, so seeds held earlier but absent from the reply do
        // not survive.
        return RT.mapUniqueKeys(DbTxKey, RT.vector(RT.vector(DbAssocKey, SeedsKey, byId)));
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
