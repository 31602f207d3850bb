/*
 * Upserts one item entity into a db map. It first prunes the :item map with clean-expired-items
 * and the :now option. It then looks the item up by :item/id in the pruned db and stamps
 * :entity/created-at with :now only when no item is found. Finally it merges the entity under
 * [:item id] of the pruned db, so the returned db includes the pruning whether or not the item
 * already existed.
 */
using clojure.lang;
public class ItemTransact
    : AFunction
{
    internal static Keyword NowKey;
    internal static Keyword ItemIdKey;
    internal static Keyword ItemKey;
    internal static Keyword CreatedAtKey;
    internal static Var EntityVar;
    internal static Var NotVar;
    internal static Var IsSeqVar;
    internal static Var UpdateVar;
    internal static Var CleanExpiredItemsFn;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var UpdateInVar;
    internal static Var MergeVar;
    static ItemTransact()
    {
        ItemTransact.NowKey = Keyword.intern((System.String) null, "now");
        ItemTransact.ItemIdKey = Keyword.intern("item", "id");
        ItemTransact.ItemKey = Keyword.intern((System.String) null, "item");
        ItemTransact.CreatedAtKey = Keyword.intern("entity", "created-at");
        ItemTransact.EntityVar = RT.var("nornerio.prop.db", "entity");
        ItemTransact.NotVar = RT.var("clojure.core", "not");
        ItemTransact.IsSeqVar = RT.var("clojure.core", "seq?");
        ItemTransact.UpdateVar = RT.var("clojure.core", "update");
        ItemTransact.CleanExpiredItemsFn = RT.var("nornerio.prop.db", "clean-expired-items");
        ItemTransact.AssocVar = RT.var("clojure.core", "assoc");
        ItemTransact.SeqVar = RT.var("clojure.core", "seq");
        ItemTransact.UpdateInVar = RT.var("clojure.core", "update-in");
        ItemTransact.MergeVar = RT.var("clojure.core", "merge");
    }

    public ItemTransact()
    {
    }

    public override object invoke(object db, object newEntity, object options)
    {
        object x0_1 = newEntity;
        object obj1 = ((IFn) ItemTransact.IsSeqVar.getRawRoot()).invoke(x0_1);
        object x0_2 = (obj1 is bool ? (bool) obj1 : obj1 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) ItemTransact.SeqVar.getRawRoot()).invoke((object) (ISeq) x0_1)) : x0_1;
        object x1_1 = x0_2;
        // item_id serves both as the lookup-ref value and as the key under :item, so the :item map
        // is expected to be keyed by :item/id.
        object item_id = RT.get(x0_2, (object) ItemTransact.ItemIdKey);
        object opts = options;
        object obj2 = ((IFn) ItemTransact.IsSeqVar.getRawRoot()).invoke(opts);
        object x0_3 = (obj2 is bool ? (bool) obj2 : obj2 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) ItemTransact.SeqVar.getRawRoot()).invoke((object) (ISeq) opts)) : opts;
        object now = RT.get(x0_3, (object) ItemTransact.NowKey);
        // The existence check runs against the db after pruning, so an item that has just expired
        // counts as new and gets a fresh created-at.
        object pruned = ((IFn) ItemTransact.UpdateVar.getRawRoot()).invoke(db, (object) ItemTransact.ItemKey, (object) ItemTransact.CleanExpiredItemsFn.getRawRoot(), now);
        // The item is looked up by the ref [:item/id item_id]; a nil or false result means it is
        // treated as new.
        object obj3 = ((IFn) ItemTransact.EntityVar.getRawRoot()).invoke(pruned, (object) (APersistentVector) RT.vector(new object[]{(object) ItemTransact.ItemIdKey, item_id}));
        object x0_4 = x1_1;
        object x0_5 = obj3;
        // For an existing item the new map goes in without a created-at, so the stored created-at
        // is kept unless newEntity itself carries one.
        object x0_6 = !(obj3 is bool ? (bool) x0_5 : x0_5 != null) ? (object) ((IFn) ItemTransact.AssocVar.getRawRoot()).invoke(x0_4, (object) ItemTransact.CreatedAtKey, now) : x0_4;
        // merge lays the new fields over any stored ones and keeps stored fields the new map
        // lacks. For an absent item the new map is stored as is: {:item/id 3} with :now 1000
        // becomes {:item/id 3, :entity/created-at 1000}.
        object obj4 = ((IFn) ItemTransact.UpdateInVar.getRawRoot()).invoke(pruned, (object) (APersistentVector) RT.vector(new object[]{(object) ItemTransact.ItemKey, item_id}), (object) ItemTransact.MergeVar.getRawRoot(), x0_6);
        return (object) obj4;
    }

    public override bool HasArity(int n)
    {
        // Only three-argument calls are supported.
        if (n != 3)
            return false;
        else
            return true;
    }
}
