/*
 * Merges a user entity into db under [:user name], where name is its :user/name, and returns the
 * updated db. Seq-shaped newEntity and options are first made into maps, and :user/name and :now
 * are read from them. The stored user is looked up through nornerio.prop.db/entity by [:user/name
 * name]. That lookup alone decides whether :entity/created-at is added before update-in merges the
 * entity in, with later keys overwriting earlier ones.
 */
using clojure.lang;
/// <summary>
/// Transact method for :user entities, keyed by :user/name and stored under [:user name].
/// </summary>
public class UserTransact
    : AFunction
{
    internal static Keyword NowKey;
    internal static Keyword CreatedAtKey;
    internal static Keyword UserNameKey;
    internal static Keyword UserKey;
    /// <summary>
    /// The lookup goes through the var's current root on every call, so a rebinding of
    /// nornerio.prop.db/entity is picked up without reloading this class.
    /// </summary>
    internal static Var EntityVar;
    internal static Var NotVar;
    internal static Var IsSeqVar;
    internal static Var AssocVar;
    internal static Var SeqVar;
    internal static Var UpdateInVar;
    internal static Var MergeVar;
    static UserTransact()
    {
        UserTransact.NowKey = Keyword.intern((System.String) null, "now");
        UserTransact.CreatedAtKey = Keyword.intern("entity", "created-at");
        UserTransact.UserNameKey = Keyword.intern("user", "name");
        UserTransact.UserKey = Keyword.intern((System.String) null, "user");
        UserTransact.EntityVar = RT.var("nornerio.prop.db", "entity");
        UserTransact.NotVar = RT.var("clojure.core", "not");
        UserTransact.IsSeqVar = RT.var("clojure.core", "seq?");
        UserTransact.AssocVar = RT.var("clojure.core", "assoc");
        UserTransact.SeqVar = RT.var("clojure.core", "seq");
        UserTransact.UpdateInVar = RT.var("clojure.core", "update-in");
        UserTransact.MergeVar = RT.var("clojure.core", "merge");
    }

    public UserTransact()
    {
    }

    public override object invoke(object db, object newEntity, object options)
    {
        object x0_1 = newEntity;
        object obj1 = ((IFn) UserTransact.IsSeqVar.getRawRoot()).invoke(x0_1);
        // Seq input such as (:user/name "u1" :user/level 2) becomes {:user/name "u1", :user/level
        // 2}; a map or nil is used as is, and an odd number of items throws.
        object x0_2 = (obj1 is bool ? (bool) obj1 : obj1 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) UserTransact.SeqVar.getRawRoot()).invoke((object) (ISeq) x0_1)) : x0_1;
        object x1_1 = x0_2;
        object user_name = RT.get(x0_2, (object) UserTransact.UserNameKey);
        object opts = options;
        object obj2 = ((IFn) UserTransact.IsSeqVar.getRawRoot()).invoke(opts);
        // When options is nil or lacks :now, now is nil, and a new user then gets
        // :entity/created-at nil.
        object x0_3 = (obj2 is bool ? (bool) obj2 : obj2 != null) ? (object) PersistentHashMap.create((ISeq) ((IFn) UserTransact.SeqVar.getRawRoot()).invoke((object) (ISeq) opts)) : opts;
        object now = RT.get(x0_3, (object) UserTransact.NowKey);
        // Existence is checked through the entity lookup; only a falsy result adds created-at.
        object obj3 = ((IFn) UserTransact.EntityVar.getRawRoot()).invoke(db, (object) (APersistentVector) RT.vector(new object[]{(object) UserTransact.UserNameKey, user_name}));
        object x0_4 = x1_1;
        object x0_5 = obj3;
        // Unlike props, user updates are merged as given, with no field cleaning.
        object x0_6 = !(obj3 is bool ? (bool) x0_5 : x0_5 != null) ? (object) ((IFn) UserTransact.AssocVar.getRawRoot()).invoke(x0_4, (object) UserTransact.CreatedAtKey, now) : x0_4;
        // A null :user/name still merges, into the key [:user nil].
        object obj4 = ((IFn) UserTransact.UpdateInVar.getRawRoot()).invoke(db, (object) (APersistentVector) RT.vector(new object[]{(object) UserTransact.UserKey, user_name}), (object) UserTransact.MergeVar.getRawRoot(), x0_6);
        // An existing user keeps its stored :entity/created-at, because the merged map then lacks
        // that key.
        return (object) obj4;
    }

    public override bool HasArity(int n)
    {
        if (n != 3)
            return false;
        else
            return true;
    }
}
