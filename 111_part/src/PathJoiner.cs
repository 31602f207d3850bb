/*
 * Puts the root in front of the segments and joins them all with "/". For example, root "base" and
 * segments ("users" 7) give "base/users/7", since join turns each item into its string form. A nil
 * root contributes an empty string, giving "/users/7".
 */
using Magic;
using clojure.lang;

public class PathJoiner : AFunction, Function<string, object, object>
{
    internal static Var JoinVar;
    internal static Var ConsVar;

    static PathJoiner()
    {
        JoinVar = RT.var("clojure.string", "join");
        ConsVar = RT.var("clojure.core", "cons");
    }

    public string invokeTyped(object root, object segments)
    {
        return (string)((IFn)JoinVar.getRawRoot()).invoke("/", ((IFn)ConsVar.getRawRoot()).invoke(root, segments));
    }

    public override object invoke(object root, object segments)
    {
        return invokeTyped(root, segments);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
