/*
 * Upserts one prop entity into a db map, stored under [:prop id] with its :prop/id as the key. It
 * checks whether the prop already exists in the db as given, adds :entity/created-at from the :now
 * option for a new prop, and passes the map through clean-prop-fields. The cleaned map is then
 * merged over any stored prop. Unlike the item path, no expired entries are pruned first.
 */
using clojure.lang;
public class PropTransact
    : AFunction
{
    internal static Keyword PropIdKey;
    internal static Keyword NowKey;
    internal static Keyword CreatedAtKey;
    internal static Keyword PropKey;
    internal static Var EntityVar;
    internal static Var NotVar;
    internal static Var CleanPropFieldsVar;
    internal static Var IsSeqVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var UpdateInVar;
    internal static Var MergeVar;
    static PropTransact()
    {
        PropTransact.PropIdKey = Keyword.intern("prop", "id");
        PropTransact.NowKey = Keyword.intern((System.String) null, "now");
        PropTransact.CreatedAtKey = Keyword.intern("entity", "created-at");
        PropTransact.PropKey = Keyword.intern((System.String) null, "prop");
        PropTransact.EntityVar = RT.var("nornerio.prop.db", "entity");
        PropTransact.NotVar = RT.var("clojure.core", "not");
        PropTransact.CleanPropFieldsVar = RT.var("nornerio.prop.db", "clean-prop-fields");
        PropTransact.IsSeqVar = RT.var("clojure.core", "seq?");
        PropTransact.AssocVar = RT.var("clojure.core", "assoc");
        PropTransact.SeqVar = RT.var("clojure.core", "seq");
        PropTransact.UpdateInVar = RT.var("clojure.core", "update-in");
        PropTransact.MergeVar = RT.var("clojure.core", "merge");
    }

    public PropTransact()
    {
    }

    public override object invoke(object db, object newEntity, object options)
    {
        object x0_1 = newEntity;
        object obj1 = ((IFn) PropTransact.IsSeqVar.getRawRoot()).invoke(x0_1);
        object x0_2 = (obj1 is bool ? (bool) obj1 : obj1 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) PropTransact.SeqVar.getRawRoot()).invoke((object) (ISeq) x0_1)) : x0_1;
        object x1_1 = x0_2;
        object entity_id = RT.get(x0_2, (object) PropTransact.PropIdKey);
        object opts = options;
        object obj2 = ((IFn) PropTransact.IsSeqVar.getRawRoot()).invoke(opts);
        object x0_3 = (obj2 is bool ? (bool) obj2 : obj2 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) PropTransact.SeqVar.getRawRoot()).invoke((object) (ISeq) opts)) : opts;
        object now = RT.get(x0_3, (object) PropTransact.NowKey);
        object x0_4 = x1_1;
        // Existence is checked against the unpruned db, so a stored prop that has expired still
        // counts as existing and keeps its created-at.
        object obj3 = ((IFn) PropTransact.EntityVar.getRawRoot()).invoke(db, (object) (APersistentVector) RT.vector(new object[]{(object) PropTransact.PropIdKey, entity_id}));
        object x0_5 = !(obj3 is bool ? (bool) obj3 : obj3 != null) ? (object) ((IFn) PropTransact.AssocVar.getRawRoot()).invoke(x0_4, (object) PropTransact.CreatedAtKey, now) : x0_4;
        // The created-at stamp is added before clean-prop-fields runs, so that function receives
        // the stamped map.
        object new_prop = ((IFn) PropTransact.CleanPropFieldsVar.getRawRoot()).invoke((object) x0_5);
        // merge lays the cleaned fields over the stored prop and keeps stored fields the cleaned
        // map lacks; with no stored prop the cleaned map is stored as is.
        object obj5 = ((IFn) PropTransact.UpdateInVar.getRawRoot()).invoke(db, (object) (APersistentVector) RT.vector(new object[]{(object) PropTransact.PropKey, entity_id}), (object) PropTransact.MergeVar.getRawRoot(), new_prop);
        return (object) obj5;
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
