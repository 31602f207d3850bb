/*
 * Classifies an entity into a type keyword, or nil when nothing matches. Maps are recognised by
 * the identity key they carry: :prop/id, then :user/name, then :seed/id, then :item/id. Vectors or
 * lists are recognised by their first element, as transaction operations are. The nesting order of
 * the checks sets the priority when an entity matches more than one.
 */
using clojure.lang;
public class EntityTypeFn
    : AFunction
{
    internal static Keyword PropIdKey;
    internal static Keyword ItemIdKey;
    internal static Keyword RetractEntityKey;
    internal static Keyword ItemKey;
    internal static Keyword FunctionKey;
    internal static Keyword SeedKey;
    internal static Keyword CleanUnuseablePropKey;
    internal static Keyword SeedIdKey;
    internal static Keyword CleanUnuseablePropFn;
    internal static Keyword RetractEntityFn;
    internal static Keyword UserNameKey;
    internal static Keyword PropKey;
    internal static Keyword UserKey;
    internal static Var EqualsVar;
    internal static Var FirstVar;
    internal static Var QualifiedIdentVar;
    static EntityTypeFn()
    {
        EntityTypeFn.PropIdKey = Keyword.intern("prop", "id");
        EntityTypeFn.ItemIdKey = Keyword.intern("item", "id");
        EntityTypeFn.RetractEntityKey = Keyword.intern((System.String) null, "retract-entity");
        EntityTypeFn.ItemKey = Keyword.intern((System.String) null, "item");
        EntityTypeFn.FunctionKey = Keyword.intern((System.String) null, "function");
        EntityTypeFn.SeedKey = Keyword.intern((System.String) null, "seed");
        EntityTypeFn.CleanUnuseablePropKey = Keyword.intern((System.String) null, "clean-unuseable-prop");
        EntityTypeFn.SeedIdKey = Keyword.intern("seed", "id");
        EntityTypeFn.CleanUnuseablePropFn = Keyword.intern("user.fn", "clean-unuseable-prop");
        EntityTypeFn.RetractEntityFn = Keyword.intern("db", "retractEntity");
        EntityTypeFn.UserNameKey = Keyword.intern("user", "name");
        EntityTypeFn.PropKey = Keyword.intern((System.String) null, "prop");
        EntityTypeFn.UserKey = Keyword.intern((System.String) null, "user");
        EntityTypeFn.EqualsVar = RT.var("clojure.core", "=");
        EntityTypeFn.FirstVar = RT.var("clojure.core", "first");
        EntityTypeFn.QualifiedIdentVar = RT.var("clojure.core", "qualified-ident?");
    }

    public EntityTypeFn()
    {
    }

    public override object invoke(object entity)
    {
        // Each key test uses Clojure truthiness, so a key whose value is nil or false counts as
        // absent and the next check runs. An entity holding both :prop/id and :user/name therefore
        // yields :prop.
        object obj = RT.get(entity, (object) EntityTypeFn.PropIdKey);
        Keyword keyword;
        if (!(obj is bool ? (bool) obj : obj != null))
        {
            object name1 = RT.get(entity, (object) EntityTypeFn.UserNameKey);
            if (!(name1 is bool ? (bool) name1 : name1 != null))
            {
                object id = RT.get(entity, (object) EntityTypeFn.SeedIdKey);
                if (!(id is bool ? (bool) id : id != null))
                {
                    object id1 = RT.get(entity, (object) EntityTypeFn.ItemIdKey);
                    if (!(id1 is bool ? (bool) id1 : id1 != null))
                    {
                        // Control reaches this point when none of the four identity keys is
                        // truthy, which is also the case for a vector, because RT.get with a
                        // keyword key on a vector returns nil. The first element is then compared,
                        // so [:db/retractEntity 42] gives :retract-entity.
                        object obj1 = (((IFn) EntityTypeFn.EqualsVar.getRawRoot()).invoke((object) EntityTypeFn.CleanUnuseablePropFn, ((IFn) EntityTypeFn.FirstVar.getRawRoot()).invoke(entity)));
                        if (!(obj1 is bool ? (bool) obj1 : obj1 != null))
                        {
                            object obj2 = (((IFn) EntityTypeFn.EqualsVar.getRawRoot()).invoke((object) EntityTypeFn.RetractEntityFn, ((IFn) EntityTypeFn.FirstVar.getRawRoot()).invoke(entity)));
                            if (!(obj2 is bool ? (bool) obj2 : obj2 != null))
                            {
                                // Any other namespace-qualified keyword or symbol in first
                                // position gives :function. An unqualified one gives nil, as does
                                // a map, whose first item is a map entry, or an empty collection,
                                // whose first is nil.
                                object obj3 = (((IFn) EntityTypeFn.QualifiedIdentVar.getRawRoot()).invoke(((IFn) EntityTypeFn.FirstVar.getRawRoot()).invoke(entity)));
                                keyword = (obj3 is bool ? (bool) obj3 : obj3 != null) ? EntityTypeFn.FunctionKey : (Keyword) null;
                            }
                            else
                                keyword = EntityTypeFn.RetractEntityKey;
                        }
                        else
                            keyword = EntityTypeFn.CleanUnuseablePropKey;
                    }
                    else
                        keyword = EntityTypeFn.ItemKey;
                }
                else
                    keyword = EntityTypeFn.SeedKey;
            }
            else
                keyword = EntityTypeFn.UserKey;
        }
        else
            keyword = EntityTypeFn.PropKey;
        return (object) keyword;
    }

    public override bool HasArity(int n)
    {
        // Only one-argument calls are supported.
        if (n != 1)
            return false;
        else
            return true;
    }
}
