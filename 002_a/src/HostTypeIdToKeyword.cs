/*
 * Turns a numeric host type id into a :host-type keyword by its position in a fixed vector.
 */
using clojure.lang;
public class HostTypeIdToKeyword : AFunction
{
    static HostTypeIdToKeyword()
    {
        Club = Keyword.intern("host-type", "club");
        Heart = Keyword.intern("host-type", "heart");
        Diamond = Keyword.intern("host-type", "diamond");
        Spade = Keyword.intern("host-type", "spade");
        NoHost = Keyword.intern("host-type", "no-host");
    }

    internal static Keyword Club;
    internal static Keyword Heart;
    internal static Keyword Diamond;
    internal static Keyword Spade;
    internal static Keyword NoHost;

    public override object invoke(object hostTypeId)
    {
        // Id 0 gives :host-type/no-host, 1 diamond, 2 club, 3 heart and 4 spade. Any other id, or
        // a non-integer one, gives null.
        return RT.get(RT.vector(NoHost, Diamond, Club, Heart, Spade), hostTypeId);
    }

    public override bool HasArity(int arity)
    {
        return arity == 1;
    }
}
