/*
 * Takes a system, either a map or a seq of alternating keys and values, and returns a one-element
 * vector holding its :db-kv value. game_replay_expr_11 passes an instance to cache-wrapper as the
 * second argument, after the traced running-replay lookup.
 */
using clojure.lang;

public class DbKvDependencies : AFunction
{
    internal static Keyword DbKvKey = Keyword.intern((string)null, "db-kv");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var SeqPVar = RT.var("clojure.core", "seq?");

    public override APersistentVector invokeTyped(object system)
    {
        object isSeq = ((IFn)SeqPVar.getRawRoot()).invoke(system);
        // A seq argument is first poured into a hash map as key/value pairs. Any other value, such
        // as a map or nil, is looked up as it is.
        object map = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)system))
            : system;
        object dbKv = RT.get(map, (object)DbKvKey);
        // A missing :db-kv gives [nil], not an empty vector.
        return (APersistentVector)RT.vector(dbKv);
    }

    public override object invoke(object system)
    {
        return (object)this.invokeTyped(system);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
