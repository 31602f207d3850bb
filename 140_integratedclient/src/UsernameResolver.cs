/*
 * Resolves the username by calling the :f-token value from the first argument's map with the
 * :username keyword; the second argument goes unused.
 */
using clojure.lang;
public class UsernameResolver : AFunction {
    internal static Keyword FTokenKey;
    internal static Keyword UsernameKey;
    static UsernameResolver() {
        FTokenKey = Keyword.intern(null, "f-token");
        UsernameKey = Keyword.intern(null, "username");
    }
    public UsernameResolver() {
    }
    public override object invoke(object fnMap, object args) {
        object fToken = RT.get(fnMap, FTokenKey);
        return ((IFn)fToken).invoke(UsernameKey);
    }
    /// <summary>
    /// Only two arguments are accepted, matching invoke.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
