/*
 * Turns one [key id] entry, together with a reply, into a db assoc-in step for the matching user,
 * prop or seed store: the id fed to that kind's key function gives the value that updater combines
 * with the reply. An error reply or an unmatched key yields null.
 */
using clojure.lang;

public class SeedUserPropUpdater : AFunction {
    internal static Keyword SeedsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "seeds");
    internal static Keyword UsersKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "users");
    internal static Keyword PropIdKey = Keyword.intern("prop", "id");
    internal static Keyword SeedIdKey = Keyword.intern("seed", "id");
    internal static Keyword DbAssocInKey = Keyword.intern("db", "assoc-in");
    internal static Keyword PropsKey = Keyword.intern("nornerio.data-sync.sync-source.prop", "props");
    internal static Keyword UserNameKey = Keyword.intern("user", "name");
    internal static Var NotErrorFn = RT.var("nornerio.data-sync.sync-source.prop", "not-error");
    internal static Var NthFn = RT.var("clojure.core", "nth");

    /// <summary>
    /// Called as (updater keyed resp), where keyed is the key function's result for the id; its
    /// return value is written at [store id].
    /// </summary>
    internal object updater;
    internal object UserKeyFn;
    internal object PropKeyFn;
    internal object SeedKeyFn;

    public override object invoke(
      object resp,
      object entry
    ) {
        // nth with a null default reads missing parts of a short entry as nil instead of throwing.
        object k = ((IFn)NthFn.getRawRoot()).invoke(entry, 0L, null);
        object v = ((IFn)NthFn.getRawRoot()).invoke(entry, 1L, null);
        // not-error decides for the whole reply; when it is falsy no entry produces a step.
        object ok = ((IFn)NotErrorFn.getRawRoot()).invoke(resp);
        if (ok is bool ? (bool)ok : ok != null) {
            // Bits five and six of the key's hash pick a case, and the identity test inside
            // confirms the key, which works because keywords are interned; a key that merely
            // shares a bucket falls through to null.
            switch (Util.hasheq(k) >> 5 & 3) {
                case 1:
                    if (k == (object)UserNameKey) {
                        return (APersistentVector)RT.vector(
                          new object[] {
                            DbAssocInKey,
                            (APersistentVector)RT.vector(new object[] { UsersKey, v }),
                            ((IFn)updater).invoke(
                              ((IFn)UserKeyFn).invoke(v),
                              resp
                            )
                          }
                        );
                    }
                    break;
                case 2:
                    if (k == (object)PropIdKey) {
                        // Example: entry [:prop/id 7] gives [:db/assoc-in [::props 7] (updater
                        // (PropKeyFn 7) resp)].
                        return (APersistentVector)RT.vector(
                          new object[] {
                            DbAssocInKey,
                            (APersistentVector)RT.vector(new object[] { PropsKey, v }),
                            ((IFn)updater).invoke(
                              ((IFn)PropKeyFn).invoke(v),
                              resp
                            )
                          }
                        );
                    }
                    break;
                case 3:
                    if (k == (object)SeedIdKey) {
                        return (APersistentVector)RT.vector(
                          new object[] {
                            DbAssocInKey,
                            (APersistentVector)RT.vector(new object[] { SeedsKey, v }),
                            ((IFn)updater).invoke(
                              ((IFn)SeedKeyFn).invoke(v),
                              resp
                            )
                          }
                        );
                    }
                    break;
            }
        }
        // Reached on an error reply, on bucket zero, or on a key that fails its identity test.
        return null;
    }

    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
