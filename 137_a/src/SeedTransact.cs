/*
 * Merges a seed entity into db under [:seed id], where id is the new entity's :seed/id, and
 * returns the updated db. invoke first turns newEntity and options into maps when they arrive as
 * seqs of key/value pairs, then reads :seed/id and :now. It then asks nornerio.prop.db/entity for
 * the stored seed by the lookup ref [:seed/id id]. Only a falsy lookup adds :entity/created-at
 * before update-in merges the entity in, with later keys overwriting earlier ones.
 */
using clojure.lang;
/// <summary>
/// Transact method for :seed entities, keyed by :seed/id and stored under [:seed id].
/// </summary>
public class SeedTransact
    : AFunction
{
    internal static Keyword NowKey;
    internal static Keyword SeedKey;
    internal static Keyword SeedIdKey;
    internal static Keyword CreatedAtKey;
    /// <summary>
    /// The vars are kept, not their roots; each call reads getRawRoot, so a later rebinding of
    /// nornerio.prop.db/entity takes effect here.
    /// </summary>
    internal static Var EntityVar;
    internal static Var NotVar;
    internal static Var IsSeqVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var UpdateInVar;
    internal static Var MergeVar;
    /// <summary>
    /// Runs once, before the class is first used; RT.var creates any of these vars that do not
    /// exist yet, and calling one still unbound when invoke runs fails.
    /// </summary>
    static SeedTransact()
    {
        SeedTransact.NowKey = Keyword.intern((System.String) null, "now");
        SeedTransact.SeedKey = Keyword.intern((System.String) null, "seed");
        SeedTransact.SeedIdKey = Keyword.intern("seed", "id");
        SeedTransact.CreatedAtKey = Keyword.intern("entity", "created-at");
        SeedTransact.EntityVar = RT.var("nornerio.prop.db", "entity");
        SeedTransact.NotVar = RT.var("clojure.core", "not");
        SeedTransact.IsSeqVar = RT.var("clojure.core", "seq?");
        SeedTransact.AssocVar = RT.var("clojure.core", "assoc");
        SeedTransact.SeqVar = RT.var("clojure.core", "seq");
        SeedTransact.UpdateInVar = RT.var("clojure.core", "update-in");
        SeedTransact.MergeVar = RT.var("clojure.core", "merge");
    }

    public SeedTransact()
    {
    }

    public override object invoke(object db, object newEntity, object options)
    {
        object x0_1 = newEntity;
        object obj1 = ((IFn) SeedTransact.IsSeqVar.getRawRoot()).invoke(x0_1);
        // A seq of pairs becomes a hash map, so (:seed/id 7 :seed/price 3) gives {:seed/id 7,
        // :seed/price 3}; a map or nil passes through unchanged, and an odd number of items
        // throws.
        object x0_2 = (obj1 is bool ? (bool) obj1 : obj1 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) SeedTransact.SeqVar.getRawRoot()).invoke((object) (ISeq) x0_1)) : x0_1;
        object x1_1 = x0_2;
        // A missing :seed/id gives nil, so both the lookup and the update use nil as the id.
        object seed_id = RT.get(x0_2, (object) SeedTransact.SeedIdKey);
        object opts = options;
        object obj2 = ((IFn) SeedTransact.IsSeqVar.getRawRoot()).invoke(opts);
        object x0_3 = (obj2 is bool ? (bool) obj2 : obj2 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) SeedTransact.SeqVar.getRawRoot()).invoke((object) (ISeq) opts)) : opts;
        object now = RT.get(x0_3, (object) SeedTransact.NowKey);
        // Looks up the current seed to decide whether this is a new entry.
        object obj3 = ((IFn) SeedTransact.EntityVar.getRawRoot()).invoke(db, (object) (APersistentVector) RT.vector(new object[]{(object) SeedTransact.SeedIdKey, seed_id}));
        object x0_4 = x1_1;
        object x0_5 = obj3;
        // created-at is set from opts :now only on first insert; when :now is missing, it is
        // stored as null.
        object x0_6 = !(obj3 is bool ? (bool) x0_5 : x0_5 != null) ? (object) ((IFn) SeedTransact.AssocVar.getRawRoot()).invoke(x0_4, (object) SeedTransact.CreatedAtKey, now) : x0_4;
        // Merging keeps the seed fields that the update omits.
        object obj4 = ((IFn) SeedTransact.UpdateInVar.getRawRoot()).invoke(db, (object) (APersistentVector) RT.vector(new object[]{(object) SeedTransact.SeedKey, seed_id}), (object) SeedTransact.MergeVar.getRawRoot(), x0_6);
        return (object) obj4;
    }

    /// <summary>
    /// Reports arity 3 only, matching the single invoke override.
    /// </summary>
    public override bool HasArity(int n)
    {
        if (n != 3)
            return false;
        else
            return true;
    }
}
