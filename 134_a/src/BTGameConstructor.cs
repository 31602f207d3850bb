/*
 * Provides three callable function objects that build BTGame records. One calls the record
 * constructor directly with state and properties. One builds a record from a map, splitting out
 * the state and properties keys and keeping the rest as extra entries. One forwards to whatever
 * the ->BTGame var currently holds. Each reports support for exactly one argument count.
 */
using clojure.lang;
using norsavel.big_two_api;

public class BTGameConstructor : AFunction, Magic.Function<BTGame, object, object>
{
    public BTGame invokeTyped(object state, object properties)
    {
        return new BTGame(state, properties);
    }

    public override object invoke(object state, object properties)
    {
        return invokeTyped(state, properties);
    }

    public override bool HasArity(int num)
    {
        bool result;
        if (num != 2)
        {
            result = false;
        }
        else
        {
            result = true;
        }

        return result;
    }
}

public class BTGameFromMapFunction : AFunction, Magic.Function<BTGame, object>
{
    internal static Var IntoVar;
    internal static Var InstanceOfVar;

    static BTGameFromMapFunction()
    {
        IntoVar = RT.var("clojure.core", "into");
        InstanceOfVar = RT.var("clojure.core", "instance?");
    }

    /// <summary>
    /// A value that already has map equality is cast and used as is. Anything else is poured into
    /// an empty map with into first, so a sequence of pairs such as ([:state s]) becomes {:state
    /// s}.
    /// </summary>
    public BTGame invokeTyped(object map)
    {
        return BTGame.create((IPersistentMap)((map is MapEquivalence) ? map : ((IFn)IntoVar.getRawRoot()).invoke(PersistentArrayMap.EMPTY, map)));
    }

    public override object invoke(object map)
    {
        return invokeTyped(map);
    }

    public override bool HasArity(int num)
    {
        bool result;
        if (num != 1)
        {
            result = false;
        }
        else
        {
            result = true;
        }

        return result;
    }
}

public class BTGameFactory : AFunction
{
    internal static Var BTGameMakerVar;

    static BTGameFactory()
    {
        BTGameMakerVar = RT.var("norsavel.big-two-api", "->BTGame");
    }

    public override object invoke(object state, object properties)
    {
        return ((IFn)BTGameMakerVar.getRawRoot()).invoke(state, properties);
    }

    public override bool HasArity(int num)
    {
        bool result;
        if (num != 2)
        {
            result = false;
        }
        else
        {
            result = true;
        }

        return result;
    }
}
